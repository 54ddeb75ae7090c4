/*
 * A callback that receives a sender and text event arguments.
 */
using MultiViewTree;

internal delegate void ItemEventHandler(object sender, TextEventArgs e);
