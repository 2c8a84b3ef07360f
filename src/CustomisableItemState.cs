using UnityEngine;

public enum CustomisableItemState
{
    /// <summary>
    /// None is first, so a default-initialised state is neither Bought nor Equipped.
    /// </summary>
    None,
    Bought,
    Equipped
}
