/// <summary>
/// Top-level game entity whose state machine runs menu, idle, play and end phases, each with its
/// own handler list. The static flags are shared with other code: GUIActions.startGame clears menu
/// and sets play, Player.update sets end and clears play after a fall, and GUIData.initEndUI reads
/// win. The tutorial timer starts at 15 seconds and counts down through TutTime.
/// </summary>
public class Game : Entity {
	
	public static bool play;
	public static bool end;
	public static bool win;
	public static bool menu = true;
	
	private StateMachine sm;
	
	private float tutTime;
	
	public StateMachine SM {
		get {
			return sm;
		}
	}
	
	public float TutTime {
		get {
			// Each read subtracts the frame's deltaTime and returns the new value: from 15 with
			// deltaTime 0.02 it returns 14.98. Two reads in one frame count that frame twice.
			return tutTime -= UnityEngine.Time.deltaTime;
		}
	}
	
	public void setTutTime(float time) {
		tutTime = time;
	}
	
	public Game() {
		this.tutTime = 15;
		initStateMachine ();
	}
	
	public int getType(){
		return EntityTypes.GAME;
	}
	
	/// <summary>
	/// Calls the handlers in list order, passing this Game; a null list does nothing.
	/// </summary>
	public void postActions(System.Collections.Generic.List<Actions.Handler> acts){
		if(acts == null){
			return;
		}
		foreach(Actions.Handler a in acts){
			a(this);
		}
	}
	public void collide(UnityEngine.Collision collision) {
		
	}
	
	private void initStateMachine() {
		//Initialize actions for each state
		System.Collections.Generic.List<Actions.Handler> menuActions = new System.Collections.Generic.List<Actions.Handler>();
		System.Collections.Generic.List<Actions.Handler> playActions = new System.Collections.Generic.List<Actions.Handler>();
		System.Collections.Generic.List<Actions.Handler> idleActions = new System.Collections.Generic.List<Actions.Handler>();
		System.Collections.Generic.List<Actions.Handler> endActions = new System.Collections.Generic.List<Actions.Handler>();
		
		menuActions.Add(GameActions.initalize);
		
		idleActions.Add(GameActions.menuControls);
		
		// updateStateMachine is queued ahead of the camera, controls, UI, tutorial and playUpdate
		// handlers, and postActions keeps that order.
		playActions.Add(GameActions.updateStateMachine);
		playActions.Add(GameActions.updateCamera);
		playActions.Add(GameActions.playControls);
		playActions.Add(GameActions.updateUI);
		playActions.Add(GameActions.tutorialDisplay);
		playActions.Add(GameActions.playUpdate);
		
		endActions.Add(GameActions.endControls);
		
		//Initialize transitions conditions
		TransitionConditions.Handler menuToIdle = GameTransitions.menu;
		TransitionConditions.Handler idleToPlay = GameTransitions.play;
		TransitionConditions.Handler playToEnd = GameTransitions.end;
		
		//Initialize State objects
		State menuState = new State(menuActions, null, null);
		// idle, play and end each take a GUI init and remove handler in the second and third
		// slots; menu takes neither.
		State idleState = new State(idleActions, GameActions.initMenu, GameActions.removeMenu);
		State playState = new State(playActions, GameActions.initUI, GameActions.removeUI);
		State endState = new State(endActions, GameActions.initEndUI, GameActions.removeEndUI);
		
		//Initialize the state machine to have all states
		System.Collections.Generic.List<State> states = new System.Collections.Generic.List<State>();
		states.Add(menuState);
		states.Add(idleState);
		states.Add(playState);
		states.Add(endState);
		
		//Initialize transitions
		Transition t1 = new Transition(idleState, null, menuToIdle);
		Transition t2 = new Transition(playState, null, idleToPlay);
		Transition t3 = new Transition(endState, null, playToEnd);
		// Built from the same state and condition as t2, so the end state, which gets t4l below,
		// leads to play under GameTransitions.play.
		Transition t4 = new Transition(playState, null, idleToPlay);
		
		System.Collections.Generic.List<Transition> t1l = new System.Collections.Generic.List<Transition> ();
		t1l.Add (t1);
		System.Collections.Generic.List<Transition> t2l = new System.Collections.Generic.List<Transition> ();
		t2l.Add(t2);
		System.Collections.Generic.List<Transition> t3l = new System.Collections.Generic.List<Transition> ();
		t3l.Add(t3);
		System.Collections.Generic.List<Transition> t4l = new System.Collections.Generic.List<Transition> ();
		t4l.Add(t4);
		
		menuState.setTransitions(t1l);
		idleState.setTransitions(t2l);
		playState.setTransitions(t3l);
		endState.setTransitions(t4l);
		
		//Set game's state machine
		sm = new StateMachine(states, menuState, this, false);
	}
}
