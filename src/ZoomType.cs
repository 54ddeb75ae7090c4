/*
 * The five zoom modes; Fit is member zero, the default value.
 */
using MultiViewTree.Configuration;

internal enum ZoomType
{
	Fit,
	FitWidth,
	FitHeight,
	ActualSize,
	Custom
}
