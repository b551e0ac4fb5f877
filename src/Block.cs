/// <summary>
/// A track block that darkens with each nearby impact and drops away once it is dark enough.
/// </summary>
public class Block : Entity {
	private UnityEngine.GameObject world;
	/// <summary>
	/// Brightness used for the red and green channels. It starts at 1, decreases through setColor
	/// and is clamped to 0..1 by updateColor.
	/// </summary>
	private float color;
	
	private StateMachine sm;
	
	/// <summary>
	/// Becomes true once update has released the block to gravity. Player.collide reads it to stop
	/// spreading darkness past a fallen block.
	/// </summary>
	private bool dropped;
	
	public Block (UnityEngine.GameObject world) {
		this.world = world;
		this.color = 1f;
		this.dropped = false;
		initStateMachine ();
	}

	public UnityEngine.GameObject World {
		get {
			return world;
		}
	}
	
	public bool Dropped {
		get {
			return dropped;
		}
	}
	
	public int getType(){
		return EntityTypes.BLOCK;
	}

	public void collide(UnityEngine.Collision collision) {
		
	}
	
	/// <summary>
	/// Runs each handler with this block as its argument. A null list, as given by states without
	/// actions, does nothing.
	/// </summary>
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
	
	/// <summary>
	/// Subtracts from brightness, so a larger intensity darkens the block more. Repeated hits add
	/// up; updateColor clamps the value at zero.
	/// </summary>
	public void setColor(float intensity) {
		color-=intensity;
	}
	
	public void updateColor() {
		if(color >= 0 && color <= 1) {
		} else {
			color = UnityEngine.Mathf.Clamp(color , 0 , 1);
		}
		
		// Blue is kept from the material, so darkening fades only red and green.
		UnityEngine.Color tempCol = world.renderer.material.color;
		world.renderer.material.color = new UnityEngine.Color(color, color, tempCol.b);
		
	}
	
	public void update() {
		
		// The block is released only when both red and green are under 0.05. This reads the
		// material colour, so it takes effect only after updateColor has pushed the new brightness
		// to it.
		if(world.renderer.material.color.r < 0.05f) {
			if(world.renderer.material.color.g < 0.05f) {
				// Turning off kinematic mode and turning on gravity lets the physics engine drop
				// the block.
				world.rigidbody.isKinematic = false;
		        	world.rigidbody.useGravity = true;
		        	world.rigidbody.constraints = UnityEngine.RigidbodyConstraints.FreezePositionX |
				    UnityEngine.RigidbodyConstraints.FreezePositionZ;
 				world.rigidbody.constraints |= UnityEngine.RigidbodyConstraints.FreezeRotation;
		        	// Resets the 1.05 width given at creation back to 1.
		        	world.collider.transform.localScale = new UnityEngine.Vector3(1f, 1f, 1f);
					
				dropped = true;
			}
		}
	}
	
	/// <summary>
	/// Two states: idle with no actions, and update running BlockActions.update. BlockTransitions
	/// decide when the machine moves between them, and it starts in idle.
	/// </summary>
	public void initStateMachine() {
		//Initialize actions for each state
		System.Collections.Generic.List<Actions.Handler> updateActions = new System.Collections.Generic.List<Actions.Handler>();
		
		updateActions.Add(BlockActions.update);
		
		//Initialize transitions conditions
		TransitionConditions.Handler blockActivate = BlockTransitions.activate;
		TransitionConditions.Handler blockDeactivate = BlockTransitions.deactivate;
		
		//Initialize State objects
		State updateState = new State(updateActions, null, null);
		State idleState = new State(null, null, null);
		
		//Initialize the state machine to have all states
		System.Collections.Generic.List<State> states = new System.Collections.Generic.List<State>();
		states.Add(updateState);
		states.Add(idleState);
		
		//Initialize transitions
		Transition t1 = new Transition(updateState, null, blockActivate);
		Transition t2 = new Transition(idleState, null, blockDeactivate);
		
		System.Collections.Generic.List<Transition> t1l = new System.Collections.Generic.List<Transition> ();
		t1l.Add (t1);
		System.Collections.Generic.List<Transition> t2l = new System.Collections.Generic.List<Transition> ();
		t2l.Add (t2);
		
		updateState.setTransitions(t2l);
		idleState.setTransitions(t1l);
		
		//Set block's state machine
		sm = new StateMachine(states, idleState, this, true);
	}
}
