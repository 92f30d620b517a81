/// <summary>
/// App-wide storage: the one skybox that the skybox editor edits.
/// </summary>
public class SharedAppStorageOnlyUseOnStandaloneApp
{
	public static readonly SharedAppStorageOnlyUseOnStandaloneApp instance = new SharedAppStorageOnlyUseOnStandaloneApp();

	public SkyboxCreator_DataObject skyboxObject = new SkyboxCreator_DataObject();
}
