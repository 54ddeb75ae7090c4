/*
 * A callback that receives a sender and source event arguments.
 */
using MultiViewTree;

internal delegate void ViewEventHandler(object sender, SourceEventArgs e);
