namespace Notifications
{
    /// <summary>
    /// نوع و جای یک خانه در گزارش
    /// </summary>
    public enum CellAlignment
    {
        None, Title, Text, Picture, PictureOut, Document, DocumentOut, Link, Video, VideoOut, Audio, AudioOut, Program, ProgramOut,
        TopRight, Right, Center, MiddleCenter, MiddleLeft, BottomCenter, Header, Row, SignatureFull, SignatureSplit
    }
}
