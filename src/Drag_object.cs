/// <summary>
/// The drag that the video-locked items name: DragHh's touch drag, which returns the item on release.
/// </summary>
public class Drag_object : DragHh {
}
