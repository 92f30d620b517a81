using System.Collections.Generic;
using System.IO;
using System.Linq;
using Newtonsoft.Json.Linq;
using UnityEngine;

/// <summary>
/// Reads a level written by the old save panels and places its blocks. The blocks sit under
/// "BlockData" as an array, or under the keys "BlockData_0", "BlockData_1" and so on; each names
/// its prefab, paint, world position and rotation, local scale and block settings.
/// </summary>
public class LoadLevel : ScriptableObject
{
	/// <summary>
	/// Reads folder/fileName, or fileName in the persistent data folder when fromPersistentData is
	/// set, and returns the placed blocks. A prefab name the block list does not know places its
	/// error block; a paint missing from the paint folder leaves the block's own material. The
	/// skybox number goes to the SkyboxManager on skyboxObject, when given. correctLevel is not
	/// used.
	/// </summary>
	public List<BlockProperties> LoadingLevel(string folder, string fileName, bool correctLevel, BlockList blockList, bool placeBlocks, bool fromPersistentData, Transform parent, GameObject skyboxObject)
	{
		string path = Path.Combine(fromPersistentData ? Application.persistentDataPath : folder, fileName);
		JObject level = JObject.Parse(File.ReadAllText(path));
		List<BlockProperties> placed = new List<BlockProperties>();

		if (skyboxObject != null && level["SkyboxNumber"] != null)
		{
			skyboxObject.GetComponent<SkyboxManager>().currentSkybox = (int)level["SkyboxNumber"];
		}
		if (!placeBlocks)
		{
			return placed;
		}

		IEnumerable<JObject> blocks = level["BlockData"] is JArray array
			? array.OfType<JObject>()
			: level.Properties().Where(p => p.Name.StartsWith("BlockData_")).Select(p => (JObject)p.Value);
		foreach (JObject data in blocks)
		{
			string prefabName = (string)data["PrefabName"];
			BlockProperties prefab = blockList.blocks.FirstOrDefault(b => b.prefabName == prefabName) ?? blockList.errorBlock;
			Vector3 position = new Vector3((float)data["PositionX"], (float)data["PositionY"], (float)data["PositionZ"]);
			Quaternion rotation = Quaternion.Euler((float)data["RotationX"], (float)data["RotationY"], (float)data["RotationZ"]);
			BlockProperties block = Instantiate(prefab, position, rotation, parent);
			block.transform.localScale = new Vector3((float)data["ScaleX"], (float)data["ScaleY"], (float)data["ScaleZ"]);

			block.collidable = (bool)data["Collidable"];
			Material paint = FindPaint(blockList, (string)data["Paint"]);
			if (paint != null)
			{
				block.overrideBlockMaterial = paint;
			}
			block.graspSize = (float)data["GraspSize"];
			block.isMagnetic = (bool)data["Magnetic"];
			block.gameObject.layer = (int)data["Layer"];
			block.tag = (string)data["Tag"];
			block.bounceHeight = (float)data["BounceHeight"];
			block.checkpointForced = (bool)data["CheckpointForced"];
			block.enableCloudz = (bool)data["EnableClouds"];
			block.friction = (float)data["Friction"];
			block.gantryCheck = (bool)data["GantryCheck"];
			block.offsetTime = (float)data["OffsetTime"];
			block.signMessage = (string)data["SignMessage"];
			block.signLocalizationID = (string)data["SignLocalizationID"];
			block.signSize = (float)data["SignSize"];
			placed.Add(block);
		}
		return placed;
	}

	private static Material FindPaint(BlockList blockList, string paintName)
	{
		if (blockList.globalPaintFolder == null || blockList.globalPaintFolder.materials == null)
		{
			return null;
		}
		MaterialHolder holder = blockList.globalPaintFolder.materials.FirstOrDefault(m => m != null && m.material != null && m.material.name == paintName);
		return holder != null ? holder.material : null;
	}
}
