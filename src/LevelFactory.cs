/**
 *  Instantiate entities here; e.g. player, blocks, etc; and return an object that
 *  is encapsulates the aforementioned objects.
 */
public class LevelFactory {
    public LevelFactory() {
    }
    
	//Returns level data holding the player and the blocks
    public static LevelData createLevel(string fileName, float rotationSpeed) {
    	//Instantiate a level object to hold player and blocks
		LevelData lvl;
		
		UnityEngine.GameObject playerWorld;
		//Create the player's object
        playerWorld = UnityEngine.Object.Instantiate(UnityEngine.Resources.Load("Prefabs/Entities/Player", typeof(UnityEngine.GameObject)),
		new UnityEngine.Vector3(0f, 5f, 0f), 
		UnityEngine.Quaternion.identity) as UnityEngine.GameObject;
		// Overrides the spawn position given to Instantiate, so the player starts at y 1.
		playerWorld.transform.position = new UnityEngine.Vector3(0f,1f,0f);
		
		UnityEngine.Transform right = null, left = null;
		
		// Needs children tagged "Right" and "Left" in the prefab. If either is missing it stays
		// null, and Player.update fails when it reads the hands.
		foreach(UnityEngine.Transform t in playerWorld.GetComponentsInChildren<UnityEngine.Transform>()) {
			if(t.tag == "Right") {
				right = t;
			} else if(t.tag == "Left") {
				left = t;
			}
		}
		Player player = new Player(playerWorld, right, left, rotationSpeed);
		
		System.Collections.Generic.List<Block> blocks = blockFactory(fileName, new UnityEngine.Vector3(0,0,0));
		
		return new LevelData(blocks, player);
    }
    
    /**
     * Creates a list of blocks based on the level data containing object locations
     *
     */
    private static System.Collections.Generic.List<Block> blockFactory(string fileName, UnityEngine.Vector3 offset) {
    	string[] rawData = Level.levelData;
	    System.Collections.Generic.List<Block> blocks = new System.Collections.Generic.List<Block>();  
        for(int i = 0; i < rawData.Length; i++) {
			string[] lineData = rawData[i].Split(',');
			
			UnityEngine.Vector3 pos = new UnityEngine.Vector3();
			// The numbers are read with the invariant culture, whatever the machine's locale; a
			// line with fewer than three fields throws.
			pos.x = float.Parse(lineData[0], System.Globalization.CultureInfo.InvariantCulture);
			pos.y = float.Parse(lineData[1], System.Globalization.CultureInfo.InvariantCulture);
			pos.z = float.Parse(lineData[2], System.Globalization.CultureInfo.InvariantCulture);
			pos += offset;

			UnityEngine.GameObject block = UnityEngine.GameObject.CreatePrimitive(UnityEngine.PrimitiveType.Cube);
	        block.name = "Block";
	        block.renderer.material = UnityEngine.Resources.Load("Materials/Entities/Block/Block", typeof(UnityEngine.Material)) as UnityEngine.Material;
	        // Blocks are 1.05 wide, so neighbours overlap slightly along x.
	        block.collider.transform.localScale = new UnityEngine.Vector3(1.05f, 1f, 1f);
	        block.AddComponent<UnityEngine.Rigidbody>();
	        block.rigidbody.useGravity = false;
	        // Blocks stay fixed until Block.update releases them. Continuous collision detection
	        // reduces tunnelling once they fall.
	        block.rigidbody.isKinematic = true;
	        block.rigidbody.collisionDetectionMode = UnityEngine.CollisionDetectionMode.Continuous;
	        block.transform.position = pos;

			blocks.Add(new Block(block));
		}
		
		return blocks;
    }
}
