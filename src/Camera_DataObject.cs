/// <summary>
/// Holds a camera's position, euler rotation and two-axis rotXY values.
/// </summary>
public class Camera_DataObject
{
    public CV3 pos;
    public CV3 euler;
    public CV2 rotXY;
}
