using UnityEngine;

/// <summary>
/// FactoryDrag's drop rule for the freezer trays: each tray placed counts, and the second raises
/// next so that FreezerObj brings the Next button.
/// </summary>
[RequireComponent(typeof(Drag))]
public class FreezerDrag : FactoryDrag
{
    protected override void Placed()
    {
        FreezerObj.count++;
        if (FreezerObj.count == 2)
            FreezerObj.next = true;
    }
}
