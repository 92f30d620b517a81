using UnityEngine;

/// <summary>
/// The edit tool's grab handle: whether it is hovered or held, the left Ctrl modifier and which
/// selection size scaling uses (1 biggest, 2 smallest, else average).
/// </summary>
public class LEV_BlockGrab : MonoBehaviour
{
    public LEV_Key leftControl = new LEV_Key(KeyCode.LeftControl);

    public int scaleIterations;

    public bool hovering;

    public bool holding;

    public void Update()
    {
        leftControl.Read();
    }

    public void ForceRelease()
    {
        holding = false;
    }
}
