namespace RalviVik.BusinessProcessWorkflow.Designer.Common.Enums
{
    public enum ZoomValues
    {
        /// <summary>
        /// Ordered from smallest to largest, with Zoom75 being 0.
        /// </summary>
        Zoom75,     // Zoom 75%
        Zoom100,    // Zoom 100%
        Zoom150,    // Zoom 150%
        Zoom200,    // Zoom 200%
        Zoom300,    // Zoom 300%
        Zoom400     // Zoom 400%
    }
}
