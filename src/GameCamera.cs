/// <summary>
/// Moves the main orthographic camera with the player. x always follows the player, while y and
/// size change only once the player is more than minZoom above the ground. The ground height is
/// measured a single time, by a downward raycast.
/// </summary>
public class GameCamera {
    public GameCamera() {
    }
    
    private static float yVelocity = 0f;
	
	private static float groundY;
	
	private static float abovePlayer = 11f;
	private static float belowGround = 1f;
	
	private static float smoothTime = 0.5f;
	
	private static float minZoom = 6;
	
	private static bool first = true;
	
	public static void update() {
		UnityEngine.Vector3 v;
		UnityEngine.Vector3 focus = GameTools.Level.Player.World.transform.position;
		
		if(first) {
			groundY = getGroundHeight(focus.x, focus.y, focus.z);
			first = false;
		}
		
		float playerY = focus.y-groundY;
		focus.y+=abovePlayer;
		
		float newY = focus.y-groundY;
		float newCamY = groundY+newY/2f;
		float zoom = newY/2f;
		
		newCamY -= belowGround;
		
		v = new UnityEngine.Vector3(focus.x,newCamY,-10f);
		// Example: ground 0, player at y 10, so playerY is 10 and newY is 21. The camera y becomes
		// 10.5 - 1 = 9.5 and the size 10.5. At y 6 or lower, only x moves.
		if(playerY > minZoom) {
			UnityEngine.Camera.main.orthographicSize = zoom;
		} else {
			v.y = UnityEngine.Camera.main.transform.position.y;
		}
		UnityEngine.Camera.main.transform.position = v;
	}
	
	public static float getGroundHeight(float x, float y, float z) {
		float groundY = y-20;
		UnityEngine.Ray descendingRay = new UnityEngine.Ray(new UnityEngine.Vector3(x,y,z), new UnityEngine.Vector3(0f,-1f,0f));
		UnityEngine.RaycastHit hit;
		if(UnityEngine.Physics.Raycast(descendingRay, out hit)) {
			// This takes the hit object's transform y, not the hit point. With no hit, the result
			// stays 20 below the start.
			groundY = hit.transform.position.y;
		}
		return groundY;
	}
	
	public static void reset() {
		UnityEngine.Camera.main.transform.position = new UnityEngine.Vector3(0f,0f,-10f);
	}
}
