/// <summary>
/// Player entity wrapping the spawned avatar object and its two hand transforms. update turns the
/// body with an A/D force couple and ends the game once it falls below y -10. collide darkens the
/// hit block and its list neighbours through Block.setColor, then plays the avatar's audio.
/// Distance is the x travelled since construction and feeds the HUD.
/// </summary>
public class Player : Entity {
	
	private UnityEngine.GameObject world; //World instance of the player object
	private UnityEngine.Transform right; //The right hand of the avatar
	private UnityEngine.Transform left;
	
	

	private StateMachine sm; //Player's state machine
	
	private float rotationSpeed; //Player's rotation speed, used to input rotation
	
	private float startPoint;

	//Constructor for when the player uses the avatar rigs
	public Player(UnityEngine.GameObject _world, UnityEngine.Transform _right, UnityEngine.Transform _left, float _rotationSpeed){
		this.world = _world;
		this.right = _right;
		this.left = _left;
		this.rotationSpeed = _rotationSpeed;
		// Captured once, so Distance measures travel from the spawn x: spawn 0 and current x 37.5
		// give 37.5, and moving left of the spawn gives negatives.
		this.startPoint = _world.transform.position.x;
		
		initStateMachine ();
	}
	
	public UnityEngine.GameObject World {
		get {
			return world;
		}
	}
	
	public StateMachine Sm {
		get {
			return sm;
		}
	}
	
	public float RotationSpeed {
		get {
			return rotationSpeed;
		}
	}
	
	public float Distance {
		get {
			return world.transform.position.x-startPoint;
		}
	}
	
	public UnityEngine.Transform Left {
		get {
			return left;
		}
	}
	
	public UnityEngine.Transform Right {
		get {
			return right;
		}
	}
	
	public int getType(){
		return EntityTypes.PLAYER;
	}
	
	public void collide(UnityEngine.Collision collision) {
		int blockIndex = GameTools.findBlock(collision.gameObject);
		float intensity = 0.3f;
		
		// The hit block takes the full 0.3, and blocks further away in the Blocks list take less
		// with each step.
		GameTools.Level.Blocks[blockIndex].setColor(intensity);
		
		// With intensity 0.3, the blocks one and two places after the hit one are darkened by 0.2
		// and 0.1. A dropped block already below y -8 is still darkened, then the spread stops, so
		// blocks past it are untouched.
		for(int i = 1; i < intensity/0.1f; i++) {
			
			bool stopSpread = false;
			// An index past the end is skipped, but the loop keeps counting.
			if(blockIndex + i < GameTools.Level.Blocks.Count) {
				if(GameTools.Level.Blocks[blockIndex + i].Dropped) {
					UnityEngine.Vector3 blockPos = GameTools.Level.Blocks[blockIndex + i].World.transform.position;
					if(blockPos.y < -8f) {
						stopSpread = true;
					}
				}
				GameTools.Level.Blocks[blockIndex + i].setColor(intensity-0.1f*i);
			}
			if(stopSpread) {
				break;
			}
		}
		
		
		// Same spread toward lower indices, bounded at index 0.
		for(int i = 1; i < intensity/0.1f; i++) {
			
			bool stopSpread = false;
			if(blockIndex - i >= 0) {
				if(GameTools.Level.Blocks[blockIndex - i].Dropped) {
					UnityEngine.Vector3 blockPos = GameTools.Level.Blocks[blockIndex - i].World.transform.position;
					if(blockPos.y < -8f) {
						stopSpread = true;
					}
				}
				GameTools.Level.Blocks[blockIndex - i].setColor(intensity-0.1f*i);
			}
			if(stopSpread) {
				break;
			}
		}
		
		// The avatar's AudioSource plays on each collision, after the colours change.
		world.audio.Play();
	}
	
	public void postActions(System.Collections.Generic.List<Actions.Handler> acts){
		if(acts == null){
			return;
		}
		foreach(Actions.Handler a in acts){
			a(this);
		}
	}
	

	public void destroy() {
		UnityEngine.Object.Destroy(world);
	}
	
	public void update() {
		
		// normal runs from the left hand to the right one. Mapping (x, y) to (y, -x) gives a
		// perpendicular in the XY plane with z left at 0. With the hands level and the right one
		// at +x, normal (2, 0) gives leftNormal (0, -2).
		UnityEngine.Vector3 normal = right.position - left.position;
		
		UnityEngine.Vector3 leftNormal = new UnityEngine.Vector3();
		leftNormal.x = normal.y;
		leftNormal.y = -normal.x;
		
		// The two hands get equal and opposite forces, a couple that turns the body without a net
		// push. A pushes the left hand along leftNormal and the right hand against it, and D swaps
		// the hands. Force grows with rotationSpeed and the frame's deltaTime.
		if(UnityEngine.Input.GetKey(UnityEngine.KeyCode.A)) {
			world.rigidbody.AddForceAtPosition(leftNormal*rotationSpeed*UnityEngine.Time.deltaTime, left.position);
			world.rigidbody.AddForceAtPosition(-1*leftNormal*rotationSpeed*UnityEngine.Time.deltaTime, right.position);
		} else if(UnityEngine.Input.GetKey(UnityEngine.KeyCode.D)) {
			world.rigidbody.AddForceAtPosition(leftNormal*rotationSpeed*UnityEngine.Time.deltaTime, right.position);
			world.rigidbody.AddForceAtPosition(-1*leftNormal*rotationSpeed*UnityEngine.Time.deltaTime, left.position);
		}
		
		// Falling below y -10 sets Game.end and clears Game.play.
		if(world.transform.position.y < -10f) {
			Game.end = true;
			Game.play = false;
		}
	}
	
	//Initialize the player's state machine, containing idle and update states
	private void initStateMachine(){
		//Initialize actions for each state
		System.Collections.Generic.List<Actions.Handler> updateActions = new System.Collections.Generic.List<Actions.Handler>();
		updateActions.Add(PlayerActions.update);
		
		//Initialize transitions conditions
		TransitionConditions.Handler playerActivate = PlayerTransitions.activate;
		TransitionConditions.Handler playerDeactivate = PlayerTransitions.deactivate;
		
		//Initialize State objects
		State updateState = new State(updateActions, PlayerActions.enablePhysics, PlayerActions.disablePhysics);
		State idleState = new State(null, null, null);
		
		//Initialize the state machine to have all states
		System.Collections.Generic.List<State> states = new System.Collections.Generic.List<State>();
		states.Add(updateState);
		states.Add(idleState);
		
		//Initialize transitions
		Transition t1 = new Transition(updateState, null, playerActivate);
		Transition t2 = new Transition(idleState, null, playerDeactivate);
		
		System.Collections.Generic.List<Transition> t1l = new System.Collections.Generic.List<Transition> ();
		t1l.Add (t1);
		System.Collections.Generic.List<Transition> t2l = new System.Collections.Generic.List<Transition> ();
		t2l.Add (t2);
		
		updateState.setTransitions(t2l);
		idleState.setTransitions(t1l);
		//Set player's state machine
		sm = new StateMachine(states, idleState, this, true);
	}
}
