/*
 * Holds an ordered list of FileFilter objects and moves them to and from the program's filter
 * settings. LoadFromConfiguration builds one FileFilter per stored element. SaveToConfiguration
 * replaces the stored elements with one per filter, and both sides join or split extensions with
 * ";". LoadDefaults appends six built-in filters. Neither load method clears the list first, so a
 * caller must start from an empty collection to avoid duplicates.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using MultiViewTree.Configuration;

sealed class FilterEntryCollection: CollectionBase {
    public FilterEntryCollection() : base() {
    }

    /// <summary>
    /// Typed access over CollectionBase's List; an out-of-range index throws from List.
    /// </summary>
    public FileFilter GetItem(int index) {
        return (FileFilter)List[index];
    }

    public void SetItem(int index, FileFilter value) {
        List[index] = value;
    }

    public FileFilter FindByName(string name) {
        FileFilter result=null;
        foreach(FileFilter filter in this.List) {
            // The compare ignores case, so "Images" matches "images". The loop stops at the first
            // match, so with duplicate names only the earliest filter is found.
            if(String.Compare(filter.Name, name, true) == 0) {
                result=filter;
                break;
            }
        }
        // Null when no filter has the name.
        return result;
    }

    public void Add(FileFilter item) {
        List.Add(item);
    }

    public void Remove(FileFilter item) {
        List.Remove(item);
    }

    /// <summary>
    /// Load filters from configuration.
    /// </summary>
    public void LoadFromConfiguration() {
        // Entries are appended in stored order without clearing the list, so a second call adds a
        // second copy of every filter.
        foreach(FilterElement filter in Program.GetSettings().GetFilterSettings().Filters) {
            FileFilter item=new FileFilter();
            item.Name = filter.Name;
            // The ";" separator must match the one SaveToConfiguration passes to JoinExtensions.
            item.ParseExtensions(filter.Extensions, ";");
            item.SetShowsHiddenAndSystem(filter.ShowHiddenAndSystemFilesAndFolders);
            this.Add(item);
        }
    }

    /// <summary>
    /// Copy from filter collection into custom configuration.
    /// </summary>
    public void SaveToConfiguration() {
        // Clearing first makes the stored list mirror this collection, so removed filters
        // disappear and the stored order follows List.
        Program.GetSettings().GetFilterSettings().Filters.Clear();
        foreach(FileFilter filter in this.List) {
            // A filter with no values is saved with whatever JoinExtensions returns for an empty
            // list, and it is read back through ParseExtensions with the same ";".
            Program.GetSettings().GetFilterSettings().Filters.Add(new FilterElement(filter.Name,
                filter.JoinExtensions(";"),
                filter.ShowsHiddenAndSystem()));
        }
    }

    /// <summary>
    /// Setup default filters.
    /// </summary>
    public void LoadDefaults() {
        // The first two defaults have no values and differ only in ShowsHiddenAndSystem: the first is
        // true, the second false.
        FileFilter filter=new FileFilter();
        // The six defaults are appended in this order. The fourth filter added uses name getter 6,
        // the fifth uses 4 and the sixth uses 5.
        filter.Name = CursorResources.GetDefaultFilterName1();
        filter.SetExtensions(null);
        filter.SetShowsHiddenAndSystem(true);
        this.Add(filter);

        FileFilter filter2=new FileFilter();
        filter2.Name = CursorResources.GetDefaultFilterName2();
        filter2.SetExtensions(null);
        filter2.SetShowsHiddenAndSystem(false);
        this.Add(filter2);

        FileFilter filter3 = new FileFilter();
        filter3.Name = CursorResources.GetDefaultFilterName3();
        // Each extension comes from a resource string by numeric id. The lists below differ only
        // in their ids and counts: 11, 6, 3 and 4.
        filter3.SetExtensions(new string[] {
            ResourceStrings.GetString(102191831),
            ResourceStrings.GetString(102191833),
            ResourceStrings.GetString(102191843),
            ResourceStrings.GetString(102191861),
            ResourceStrings.GetString(102191871),
            ResourceStrings.GetString(102191745),
            ResourceStrings.GetString(102191755),
            ResourceStrings.GetString(102191773),
            ResourceStrings.GetString(102191783),
            ResourceStrings.GetString(102191785),
            ResourceStrings.GetString(102191795)
        });
        filter3.SetShowsHiddenAndSystem(false);
        this.Add(filter3);

        FileFilter filter4 = new FileFilter();
        filter4.Name = CursorResources.GetDefaultFilterName6();
        filter4.SetExtensions(new string[] {
            ResourceStrings.GetString(102191685),
            ResourceStrings.GetString(102191695),
            ResourceStrings.GetString(102191697),
            ResourceStrings.GetString(102191706),
            ResourceStrings.GetString(102191724),
            ResourceStrings.GetString(102191734)
        });
        filter4.SetShowsHiddenAndSystem(false);
        this.Add(filter4);

        FileFilter filter5 = new FileFilter();
        filter5.Name = CursorResources.GetDefaultFilterName4();
        filter5.SetExtensions(new string[] {
            ResourceStrings.GetString(102191736),
            ResourceStrings.GetString(102191618),
            ResourceStrings.GetString(102191636)
        });
        filter5.SetShowsHiddenAndSystem(false);
        this.Add(filter5);

        FileFilter filter6 = new FileFilter();
        filter6.Name = CursorResources.GetDefaultFilterName5();
        filter6.SetExtensions(new string[] {
            ResourceStrings.GetString(102193047),
            ResourceStrings.GetString(102193049),
            ResourceStrings.GetString(102193059),
            ResourceStrings.GetString(102193087)
        });
        filter6.SetShowsHiddenAndSystem(false);
        this.Add(filter6);
    }
}
