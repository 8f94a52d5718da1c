/// <summary>
/// Enums that configure web view insets, toolbar placement and transition edges.
/// </summary>
public enum UniWebViewContentInsetAdjustmentBehavior
{
    Automatic = 0,
    ScrollableAxes = 1,
    Never = 2,
    Always = 3,
}

public enum UniWebViewToolbarPosition
{
    Top = 0,
    Bottom = 1,
}

public enum UniWebViewTransitionEdge
{
    None = 0,
    Top = 1,
    Left = 2,
    Bottom = 3,
    Right = 4,
}
