[System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "2.0.0.0"), System.Diagnostics.DebuggerNonUserCodeAttribute()]
internal sealed class ResourceText {
    
    private static global::System.Resources.ResourceManager resourceMan;
    
    private static global::System.Globalization.CultureInfo resourceCulture;
    
    [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
    internal ResourceText() {
    }
    
    [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
    internal static global::System.Resources.ResourceManager GetResourceManager() {
        if ((object.ReferenceEquals(resourceMan, null))) {
            global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager(ResourceStrings.GetString(102197058), typeof(ResourceText).Assembly);
            resourceMan = temp;
        }
        return resourceMan;
    }
    
    [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
    internal static global::System.Globalization.CultureInfo GetCulture() {
        return resourceCulture;
    }
    
    [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
    internal static void SetCulture(global::System.Globalization.CultureInfo value) {
        resourceCulture = value;
    }
    
    internal static string GetText001() {
        return GetResourceManager().GetString(ResourceStrings.GetString(102197119), resourceCulture);
    }
    
    internal static string GetText002() {
        return GetResourceManager().GetString(ResourceStrings.GetString(102197004), resourceCulture);
    }
    
    internal static string GetText003() {
        return GetResourceManager().GetString(ResourceStrings.GetString(102197016), resourceCulture);
    }
    
    internal static string GetText004() {
        return GetResourceManager().GetString(ResourceStrings.GetString(102197035), resourceCulture);
    }
    
    internal static string GetText005() {
        return GetResourceManager().GetString(ResourceStrings.GetString(102196418), resourceCulture);
    }
    
    internal static string GetText006() {
        return GetResourceManager().GetString(ResourceStrings.GetString(102196443), resourceCulture);
    }
    
    internal static string GetText007() {
        return GetResourceManager().GetString(ResourceStrings.GetString(102196469), resourceCulture);
    }
    
    internal static string GetText008() {
        return GetResourceManager().GetString(ResourceStrings.GetString(102196352), resourceCulture);
    }
    
    internal static string GetText009() {
        return GetResourceManager().GetString(ResourceStrings.GetString(102196371), resourceCulture);
    }
    
    internal static string GetText010() {
        return GetResourceManager().GetString(ResourceStrings.GetString(102196385), resourceCulture);
    }
    
    internal static string GetText011() {
        return GetResourceManager().GetString(ResourceStrings.GetString(102196415), resourceCulture);
    }
    
    internal static string GetText012() {
        return GetResourceManager().GetString(ResourceStrings.GetString(102196311), resourceCulture);
    }
    
    internal static string GetText013() {
        return GetResourceManager().GetString(ResourceStrings.GetString(102196314), resourceCulture);
    }
    
    internal static string GetText014() {
        return GetResourceManager().GetString(ResourceStrings.GetString(102196330), resourceCulture);
    }
    
    internal static string GetText015() {
        return GetResourceManager().GetString(ResourceStrings.GetString(102196236), resourceCulture);
    }
    
    internal static string GetText016() {
        return GetResourceManager().GetString(ResourceStrings.GetString(102196255), resourceCulture);
    }
    
    internal static string GetText017() {
        return GetResourceManager().GetString(ResourceStrings.GetString(102196287), resourceCulture);
    }
    
    internal static string GetText018() {
        return GetResourceManager().GetString(ResourceStrings.GetString(102196685), resourceCulture);
    }
    
    internal static string GetText019() {
        return GetResourceManager().GetString(ResourceStrings.GetString(102196690), resourceCulture);
    }
    
    internal static string GetText020() {
        return GetResourceManager().GetString(ResourceStrings.GetString(102196704), resourceCulture);
    }
    
    internal static string GetText021() {
        return GetResourceManager().GetString(ResourceStrings.GetString(102196733), resourceCulture);
    }
    
    internal static string GetText022() {
        return GetResourceManager().GetString(ResourceStrings.GetString(102196611), resourceCulture);
    }
    
    internal static string GetText023() {
        return GetResourceManager().GetString(ResourceStrings.GetString(102196627), resourceCulture);
    }
    
    internal static string GetText024() {
        return GetResourceManager().GetString(ResourceStrings.GetString(102196646), resourceCulture);
    }
    
    internal static string GetText025() {
        return GetResourceManager().GetString(ResourceStrings.GetString(102196659), resourceCulture);
    }
    
    internal static string GetText026() {
        return GetResourceManager().GetString(ResourceStrings.GetString(102196557), resourceCulture);
    }
    
    internal static string GetText027() {
        return GetResourceManager().GetString(ResourceStrings.GetString(102196583), resourceCulture);
    }
    
    internal static string GetText028() {
        return GetResourceManager().GetString(ResourceStrings.GetString(102196607), resourceCulture);
    }
    
    internal static string GetText029() {
        return GetResourceManager().GetString(ResourceStrings.GetString(102196491), resourceCulture);
    }
    
    internal static string GetText030() {
        return GetResourceManager().GetString(ResourceStrings.GetString(102196511), resourceCulture);
    }
    
    internal static string GetText031() {
        return GetResourceManager().GetString(ResourceStrings.GetString(102196525), resourceCulture);
    }
    
    internal static string GetText032() {
        return GetResourceManager().GetString(ResourceStrings.GetString(102196531), resourceCulture);
    }
    
    internal static string GetText033() {
        return GetResourceManager().GetString(ResourceStrings.GetString(102195919), resourceCulture);
    }
    
    internal static string GetText034() {
        return GetResourceManager().GetString(ResourceStrings.GetString(102195929), resourceCulture);
    }
    
    internal static string GetText035() {
        return GetResourceManager().GetString(ResourceStrings.GetString(102195952), resourceCulture);
    }
    
    internal static string GetText036() {
        return GetResourceManager().GetString(ResourceStrings.GetString(102195846), resourceCulture);
    }
    
    internal static string GetText037() {
        return GetResourceManager().GetString(ResourceStrings.GetString(102195865), resourceCulture);
    }
    
    internal static string GetText038() {
        return GetResourceManager().GetString(ResourceStrings.GetString(102195895), resourceCulture);
    }
    
    internal static string GetText039() {
        return GetResourceManager().GetString(ResourceStrings.GetString(102195898), resourceCulture);
    }
    
    internal static string GetText040() {
        return GetResourceManager().GetString(ResourceStrings.GetString(102195799), resourceCulture);
    }
    
    internal static string GetText041() {
        return GetResourceManager().GetString(ResourceStrings.GetString(102195810), resourceCulture);
    }
    
    internal static string GetText042() {
        return GetResourceManager().GetString(ResourceStrings.GetString(102195838), resourceCulture);
    }
    
    internal static string GetText043() {
        return GetResourceManager().GetString(ResourceStrings.GetString(102195741), resourceCulture);
    }
    
    internal static string GetText044() {
        return GetResourceManager().GetString(ResourceStrings.GetString(102195747), resourceCulture);
    }
    
    internal static string GetText045() {
        return GetResourceManager().GetString(ResourceStrings.GetString(102195762), resourceCulture);
    }
    
    internal static string GetText046() {
        return GetResourceManager().GetString(ResourceStrings.GetString(102196172), resourceCulture);
    }
    
    internal static string GetText047() {
        return GetResourceManager().GetString(ResourceStrings.GetString(102196191), resourceCulture);
    }
    
    internal static string GetText048() {
        return GetResourceManager().GetString(ResourceStrings.GetString(102196194), resourceCulture);
    }
    
    internal static string GetText049() {
        return GetResourceManager().GetString(ResourceStrings.GetString(102196211), resourceCulture);
    }
    
    internal static string GetText050() {
        return GetResourceManager().GetString(ResourceStrings.GetString(102196111), resourceCulture);
    }
    
    internal static string GetText051() {
        return GetResourceManager().GetString(ResourceStrings.GetString(102196130), resourceCulture);
    }
    
    internal static string GetText052() {
        return GetResourceManager().GetString(ResourceStrings.GetString(102196158), resourceCulture);
    }
    
    internal static string GetText053() {
        return GetResourceManager().GetString(ResourceStrings.GetString(102196041), resourceCulture);
    }
    
    internal static string GetText054() {
        return GetResourceManager().GetString(ResourceStrings.GetString(102196057), resourceCulture);
    }
    
    internal static string GetText055() {
        return GetResourceManager().GetString(ResourceStrings.GetString(102196085), resourceCulture);
    }
    
    internal static string GetText056() {
        return GetResourceManager().GetString(ResourceStrings.GetString(102195968), resourceCulture);
    }
    
    internal static string GetText057() {
        return GetResourceManager().GetString(ResourceStrings.GetString(102195997), resourceCulture);
    }
    
    internal static string GetText058() {
        return GetResourceManager().GetString(ResourceStrings.GetString(102196013), resourceCulture);
    }
    
    internal static string GetText059() {
        return GetResourceManager().GetString(ResourceStrings.GetString(102196027), resourceCulture);
    }
    
    internal static string GetText060() {
        return GetResourceManager().GetString(ResourceStrings.GetString(102195408), resourceCulture);
    }
    
    internal static string GetText061() {
        return GetResourceManager().GetString(ResourceStrings.GetString(102195438), resourceCulture);
    }
    
    internal static string GetText062() {
        return GetResourceManager().GetString(ResourceStrings.GetString(102195450), resourceCulture);
    }
    
    internal static string GetText063() {
        return GetResourceManager().GetString(ResourceStrings.GetString(102195336), resourceCulture);
    }
    
    internal static string GetText064() {
        return GetResourceManager().GetString(ResourceStrings.GetString(102195375), resourceCulture);
    }
    
    internal static string GetText065() {
        return GetResourceManager().GetString(ResourceStrings.GetString(102195284), resourceCulture);
    }
    
    internal static string GetText066() {
        return GetResourceManager().GetString(ResourceStrings.GetString(102195315), resourceCulture);
    }
    
    internal static string GetText067() {
        return GetResourceManager().GetString(ResourceStrings.GetString(102195201), resourceCulture);
    }
    
    internal static string GetText068() {
        return GetResourceManager().GetString(ResourceStrings.GetString(102195231), resourceCulture);
    }
    
    internal static string GetText069() {
        return GetResourceManager().GetString(ResourceStrings.GetString(102195249), resourceCulture);
    }
    
    internal static string GetText070() {
        return GetResourceManager().GetString(ResourceStrings.GetString(102195654), resourceCulture);
    }
    
    internal static string GetText071() {
        return GetResourceManager().GetString(ResourceStrings.GetString(102195658), resourceCulture);
    }
    
    internal static string GetText072() {
        return GetResourceManager().GetString(ResourceStrings.GetString(102195672), resourceCulture);
    }
    
    internal static string GetText073() {
        return GetResourceManager().GetString(ResourceStrings.GetString(102195688), resourceCulture);
    }
    
    internal static string GetText074() {
        return GetResourceManager().GetString(ResourceStrings.GetString(102195710), resourceCulture);
    }
    
    internal static string GetText075() {
        return GetResourceManager().GetString(ResourceStrings.GetString(102195598), resourceCulture);
    }
    
    internal static string GetText076() {
        return GetResourceManager().GetString(ResourceStrings.GetString(102195609), resourceCulture);
    }
    
    internal static string GetText077() {
        return GetResourceManager().GetString(ResourceStrings.GetString(102195647), resourceCulture);
    }
    
    internal static string GetText078() {
        return GetResourceManager().GetString(ResourceStrings.GetString(102195551), resourceCulture);
    }
    
    internal static string GetText079() {
        return GetResourceManager().GetString(ResourceStrings.GetString(102195572), resourceCulture);
    }
    
    internal static string GetText080() {
        return GetResourceManager().GetString(ResourceStrings.GetString(102195469), resourceCulture);
    }
    
    internal static string GetText081() {
        return GetResourceManager().GetString(ResourceStrings.GetString(102195481), resourceCulture);
    }
    
    internal static string GetText082() {
        return GetResourceManager().GetString(ResourceStrings.GetString(102195499), resourceCulture);
    }
    
    internal static string GetText083() {
        return GetResourceManager().GetString(ResourceStrings.GetString(102198982), resourceCulture);
    }
    
    internal static string GetText084() {
        return GetResourceManager().GetString(ResourceStrings.GetString(102198993), resourceCulture);
    }
    
    internal static string GetText085() {
        return GetResourceManager().GetString(ResourceStrings.GetString(102199008), resourceCulture);
    }
    
    internal static string GetText086() {
        return GetResourceManager().GetString(ResourceStrings.GetString(102199037), resourceCulture);
    }
    
    internal static string GetText087() {
        return GetResourceManager().GetString(ResourceStrings.GetString(102198925), resourceCulture);
    }
    
    internal static string GetText088() {
        return GetResourceManager().GetString(ResourceStrings.GetString(102198928), resourceCulture);
    }
    
    internal static string GetText089() {
        return GetResourceManager().GetString(ResourceStrings.GetString(102198957), resourceCulture);
    }
    
    internal static string GetText090() {
        return GetResourceManager().GetString(ResourceStrings.GetString(102198975), resourceCulture);
    }
    
    internal static string GetText091() {
        return GetResourceManager().GetString(ResourceStrings.GetString(102198865), resourceCulture);
    }
    
    internal static string GetText092() {
        return GetResourceManager().GetString(ResourceStrings.GetString(102198889), resourceCulture);
    }
    
    internal static string GetText093() {
        return GetResourceManager().GetString(ResourceStrings.GetString(102198789), resourceCulture);
    }
    
    internal static string GetText094() {
        return GetResourceManager().GetString(ResourceStrings.GetString(102198795), resourceCulture);
    }
    
    internal static string GetText095() {
        return GetResourceManager().GetString(ResourceStrings.GetString(102198809), resourceCulture);
    }
    
    internal static string GetText096() {
        return GetResourceManager().GetString(ResourceStrings.GetString(102198837), resourceCulture);
    }
    
    internal static string GetText097() {
        return GetResourceManager().GetString(ResourceStrings.GetString(102199240), resourceCulture);
    }
    
    internal static string GetText098() {
        return GetResourceManager().GetString(ResourceStrings.GetString(102199259), resourceCulture);
    }
    
    internal static string GetText099() {
        return GetResourceManager().GetString(ResourceStrings.GetString(102199285), resourceCulture);
    }
    
    internal static string GetText100() {
        return GetResourceManager().GetString(ResourceStrings.GetString(102199288), resourceCulture);
    }
    
    internal static string GetText101() {
        return GetResourceManager().GetString(ResourceStrings.GetString(102199188), resourceCulture);
    }
    
    internal static string GetText102() {
        return GetResourceManager().GetString(ResourceStrings.GetString(102199211), resourceCulture);
    }
    
    internal static string GetText103() {
        return GetResourceManager().GetString(ResourceStrings.GetString(102199111), resourceCulture);
    }
    
    internal static string GetText104() {
        return GetResourceManager().GetString(ResourceStrings.GetString(102199126), resourceCulture);
    }
    
    internal static string GetText105() {
        return GetResourceManager().GetString(ResourceStrings.GetString(102199138), resourceCulture);
    }
    
    internal static string GetText106() {
        return GetResourceManager().GetString(ResourceStrings.GetString(102199161), resourceCulture);
    }
    
    internal static string GetText107() {
        return GetResourceManager().GetString(ResourceStrings.GetString(102199061), resourceCulture);
    }
    
    internal static string GetText108() {
        return GetResourceManager().GetString(ResourceStrings.GetString(102199067), resourceCulture);
    }
    
    internal static string GetText109() {
        return GetResourceManager().GetString(ResourceStrings.GetString(102199081), resourceCulture);
    }
    
    internal static string GetText110() {
        return GetResourceManager().GetString(ResourceStrings.GetString(102199101), resourceCulture);
    }
    
    internal static string GetText111() {
        return GetResourceManager().GetString(ResourceStrings.GetString(102198477), resourceCulture);
    }
    
    internal static string About() {
        return GetResourceManager().GetString("About", resourceCulture);
    }
    
    internal static string ActualSize() {
        return GetResourceManager().GetString("ActualSize", resourceCulture);
    }
    
    internal static string ActualSizeTip() {
        return GetResourceManager().GetString("ActualSizeTip", resourceCulture);
    }
    
    internal static string Changelog() {
        return GetResourceManager().GetString("Changelog", resourceCulture);
    }
    
    internal static string CheckAll() {
        return GetResourceManager().GetString("CheckAll", resourceCulture);
    }
    
    internal static string CheckAllTip() {
        return GetResourceManager().GetString("CheckAllTip", resourceCulture);
    }
    
    internal static string ChooseProgram() {
        return GetResourceManager().GetString("ChooseProgram", resourceCulture);
    }
    
    internal static string CollapseAll() {
        return GetResourceManager().GetString("CollapseAll", resourceCulture);
    }
    
    internal static string CollapseAllTip() {
        return GetResourceManager().GetString("CollapseAllTip", resourceCulture);
    }
    
    internal static string ConnectDrive() {
        return GetResourceManager().GetString("ConnectDrive", resourceCulture);
    }
    
    internal static string Copy() {
        return GetResourceManager().GetString("Copy", resourceCulture);
    }
    
    internal static string CopyTo() {
        return GetResourceManager().GetString("CopyTo", resourceCulture);
    }
    
    internal static string Cut() {
        return GetResourceManager().GetString("Cut", resourceCulture);
    }
    
    internal static string Delete() {
        return GetResourceManager().GetString("Delete", resourceCulture);
    }
    
    internal static string DetailsMode() {
        return GetResourceManager().GetString("DetailsMode", resourceCulture);
    }
    
    internal static string DetailsModeTip() {
        return GetResourceManager().GetString("DetailsModeTip", resourceCulture);
    }
    
    internal static string DisconnectDrive() {
        return GetResourceManager().GetString("DisconnectDrive", resourceCulture);
    }
    
    internal static string DragMode1() {
        return GetResourceManager().GetString("DragMode1", resourceCulture);
    }
    
    internal static string DragMode1Tip() {
        return GetResourceManager().GetString("DragMode1Tip", resourceCulture);
    }
    
    internal static string DragMode2() {
        return GetResourceManager().GetString("DragMode2", resourceCulture);
    }
    
    internal static string DragMode2Tip() {
        return GetResourceManager().GetString("DragMode2Tip", resourceCulture);
    }
    
    internal static string DragMode3() {
        return GetResourceManager().GetString("DragMode3", resourceCulture);
    }
    
    internal static string DragMode3Tip() {
        return GetResourceManager().GetString("DragMode3Tip", resourceCulture);
    }
    
    internal static string DriveProperties() {
        return GetResourceManager().GetString("DriveProperties", resourceCulture);
    }
    
    internal static string EditItem() {
        return GetResourceManager().GetString("EditItem", resourceCulture);
    }
    
    internal static string EditItemTip() {
        return GetResourceManager().GetString("EditItemTip", resourceCulture);
    }
    
    internal static string EditMenu() {
        return GetResourceManager().GetString("EditMenu", resourceCulture);
    }
    
    internal static string Eject() {
        return GetResourceManager().GetString("Eject", resourceCulture);
    }
    
    internal static string Exit() {
        return GetResourceManager().GetString("Exit", resourceCulture);
    }
    
    internal static string ExpandAll() {
        return GetResourceManager().GetString("ExpandAll", resourceCulture);
    }
    
    internal static string ExpandAllTip() {
        return GetResourceManager().GetString("ExpandAllTip", resourceCulture);
    }
    
    internal static string Export() {
        return GetResourceManager().GetString("Export", resourceCulture);
    }
    
    internal static string FileFilteredFormat() {
        return GetResourceManager().GetString("FileFilteredFormat", resourceCulture);
    }
    
    internal static string FileMenu() {
        return GetResourceManager().GetString("FileMenu", resourceCulture);
    }
    
    internal static string Filter() {
        return GetResourceManager().GetString("Filter", resourceCulture);
    }
    
    internal static string FilterTip() {
        return GetResourceManager().GetString("FilterTip", resourceCulture);
    }
    
    internal static string FitToHeight() {
        return GetResourceManager().GetString("FitToHeight", resourceCulture);
    }
    
    internal static string FitToHeightTip() {
        return GetResourceManager().GetString("FitToHeightTip", resourceCulture);
    }
    
    internal static string FitToWidth() {
        return GetResourceManager().GetString("FitToWidth", resourceCulture);
    }
    
    internal static string FitToWidthTip() {
        return GetResourceManager().GetString("FitToWidthTip", resourceCulture);
    }
    
    internal static string FlipHorizontal() {
        return GetResourceManager().GetString("FlipHorizontal", resourceCulture);
    }
    
    internal static string FlipHorizontalTip() {
        return GetResourceManager().GetString("FlipHorizontalTip", resourceCulture);
    }
    
    internal static string FlipVertical() {
        return GetResourceManager().GetString("FlipVertical", resourceCulture);
    }
    
    internal static string FlipVerticalTip() {
        return GetResourceManager().GetString("FlipVerticalTip", resourceCulture);
    }
    
    internal static string Folders() {
        return GetResourceManager().GetString("Folders", resourceCulture);
    }
    
    internal static string FullScreen() {
        return GetResourceManager().GetString("FullScreen", resourceCulture);
    }
    
    internal static string FullScreenTip() {
        return GetResourceManager().GetString("FullScreenTip", resourceCulture);
    }
    
    internal static string GoMenu() {
        return GetResourceManager().GetString("GoMenu", resourceCulture);
    }
    
    internal static string GoTo() {
        return GetResourceManager().GetString("GoTo", resourceCulture);
    }
    
    internal static string GoToTip() {
        return GetResourceManager().GetString("GoToTip", resourceCulture);
    }
    
    internal static string HelpMenu() {
        return GetResourceManager().GetString("HelpMenu", resourceCulture);
    }
    
    internal static string HelpTopics() {
        return GetResourceManager().GetString("HelpTopics", resourceCulture);
    }
    
    internal static string ImageMenu() {
        return GetResourceManager().GetString("ImageMenu", resourceCulture);
    }
    
    internal static string InvertSelection() {
        return GetResourceManager().GetString("InvertSelection", resourceCulture);
    }
    
    internal static string License() {
        return GetResourceManager().GetString("License", resourceCulture);
    }
    
    internal static string ListMode() {
        return GetResourceManager().GetString("ListMode", resourceCulture);
    }
    
    internal static string ListModeTip() {
        return GetResourceManager().GetString("ListModeTip", resourceCulture);
    }
    
    internal static string Manual() {
        return GetResourceManager().GetString("Manual", resourceCulture);
    }
    
    internal static string MoveTo() {
        return GetResourceManager().GetString("MoveTo", resourceCulture);
    }
    
    internal static string NavigateFailedFormat() {
        return GetResourceManager().GetString("NavigateFailedFormat", resourceCulture);
    }
    
    internal static string Next() {
        return GetResourceManager().GetString("Next", resourceCulture);
    }
    
    internal static string NextSibling() {
        return GetResourceManager().GetString("NextSibling", resourceCulture);
    }
    
    internal static string NextSiblingTip() {
        return GetResourceManager().GetString("NextSiblingTip", resourceCulture);
    }
    
    internal static string NextTip() {
        return GetResourceManager().GetString("NextTip", resourceCulture);
    }
    
    internal static string Open() {
        return GetResourceManager().GetString("Open", resourceCulture);
    }
    
    internal static string OpenPath() {
        return GetResourceManager().GetString("OpenPath", resourceCulture);
    }
    
    internal static string OpenSelection() {
        return GetResourceManager().GetString("OpenSelection", resourceCulture);
    }
    
    internal static string OpenSelectionTip() {
        return GetResourceManager().GetString("OpenSelectionTip", resourceCulture);
    }
    
    internal static string OpenWith() {
        return GetResourceManager().GetString("OpenWith", resourceCulture);
    }
    
    internal static string Options() {
        return GetResourceManager().GetString("Options", resourceCulture);
    }
    
    internal static string Overview() {
        return GetResourceManager().GetString("Overview", resourceCulture);
    }
    
    internal static string OverviewTip() {
        return GetResourceManager().GetString("OverviewTip", resourceCulture);
    }
    
    internal static string Paste() {
        return GetResourceManager().GetString("Paste", resourceCulture);
    }
    
    internal static string PathNotFoundFormat() {
        return GetResourceManager().GetString("PathNotFoundFormat", resourceCulture);
    }
    
    internal static string Previous() {
        return GetResourceManager().GetString("Previous", resourceCulture);
    }
    
    internal static string PreviousSibling() {
        return GetResourceManager().GetString("PreviousSibling", resourceCulture);
    }
    
    internal static string PreviousSiblingTip() {
        return GetResourceManager().GetString("PreviousSiblingTip", resourceCulture);
    }
    
    internal static string PreviousTip() {
        return GetResourceManager().GetString("PreviousTip", resourceCulture);
    }
    
    internal static string Properties() {
        return GetResourceManager().GetString("Properties", resourceCulture);
    }
    
    internal static string PropertiesTip() {
        return GetResourceManager().GetString("PropertiesTip", resourceCulture);
    }
    
    internal static string Refresh() {
        return GetResourceManager().GetString("Refresh", resourceCulture);
    }
    
    internal static string RefreshTip() {
        return GetResourceManager().GetString("RefreshTip", resourceCulture);
    }
    
    internal static string Rename() {
        return GetResourceManager().GetString("Rename", resourceCulture);
    }
    
    internal static string RotateLeft() {
        return GetResourceManager().GetString("RotateLeft", resourceCulture);
    }
    
    internal static string RotateLeftTip() {
        return GetResourceManager().GetString("RotateLeftTip", resourceCulture);
    }
    
    internal static string RotateRight() {
        return GetResourceManager().GetString("RotateRight", resourceCulture);
    }
    
    internal static string RotateRightTip() {
        return GetResourceManager().GetString("RotateRightTip", resourceCulture);
    }
    
    internal static string SaveAs() {
        return GetResourceManager().GetString("SaveAs", resourceCulture);
    }
    
    internal static string SelectAll() {
        return GetResourceManager().GetString("SelectAll", resourceCulture);
    }
    
    internal static string SendTo() {
        return GetResourceManager().GetString("SendTo", resourceCulture);
    }
    
    internal static string Shell() {
        return GetResourceManager().GetString("Shell", resourceCulture);
    }
    
    internal static string StatusBar() {
        return GetResourceManager().GetString("StatusBar", resourceCulture);
    }
    
    internal static string Stop() {
        return GetResourceManager().GetString("Stop", resourceCulture);
    }
    
    internal static string StopTip() {
        return GetResourceManager().GetString("StopTip", resourceCulture);
    }
    
    internal static string Toolbars() {
        return GetResourceManager().GetString("Toolbars", resourceCulture);
    }
    
    internal static string ToolsMenu() {
        return GetResourceManager().GetString("ToolsMenu", resourceCulture);
    }
    
    internal static string TreeMenu() {
        return GetResourceManager().GetString("TreeMenu", resourceCulture);
    }
    
    internal static string UncheckAll() {
        return GetResourceManager().GetString("UncheckAll", resourceCulture);
    }
    
    internal static string UncheckAllTip() {
        return GetResourceManager().GetString("UncheckAllTip", resourceCulture);
    }
    
    internal static string Up() {
        return GetResourceManager().GetString("Up", resourceCulture);
    }
    
    internal static string UpTip() {
        return GetResourceManager().GetString("UpTip", resourceCulture);
    }
    
    internal static string Viewer() {
        return GetResourceManager().GetString("Viewer", resourceCulture);
    }
    
    internal static string ViewerTip() {
        return GetResourceManager().GetString("ViewerTip", resourceCulture);
    }
    
    internal static string ViewMenu() {
        return GetResourceManager().GetString("ViewMenu", resourceCulture);
    }
    
    internal static string Zoom() {
        return GetResourceManager().GetString("Zoom", resourceCulture);
    }
    
    internal static string ZoomToFit() {
        return GetResourceManager().GetString("ZoomToFit", resourceCulture);
    }
    
    internal static string ZoomToFitTip() {
        return GetResourceManager().GetString("ZoomToFitTip", resourceCulture);
    }
}
