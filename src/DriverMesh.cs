/// <summary>
/// Index of a driver mesh in the limb renderer lists: hands and forearms in the arm lists, upper
/// legs in the leg lists.
/// </summary>
public enum DriverMesh
{
	HANDS_FOREARM,
	LEGS_UPPER
}
