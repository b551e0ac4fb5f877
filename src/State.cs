using System.Runtime;
using System.Collections.Generic;

/// <summary>
/// A node of a state machine: actions run each update while active, entry and exit actions run on
/// transitions.
/// </summary>
public class State{

	private List<Actions.Handler> actions; //runs while this state is active
	private Actions.Handler		entryAction;//run when we enter this state
	private Actions.Handler		exitAction; //this action is always placed at the start of the triggered transitions action queue
	private List<Transition>	transitions;//transitions out of this state
	
	public State(List<Actions.Handler> actions, Actions.Handler entryAction, Actions.Handler exitAction){
		this.actions = actions;
		this.entryAction = entryAction;
		this.exitAction = exitAction;
		// A state with no transitions is never left.
		this.transitions = null;
	}

	public List<Actions.Handler> Actions{
		get {return actions;}
	}
	
	public Actions.Handler EntryAction{
		get {return entryAction;}
	}
	
	public Actions.Handler ExitAction{
		get {return exitAction;}
	}
	
	public List<Transition> Transitions{
		get {return transitions;}
	}
	
	public void setTransitions(List<Transition> transitions){
		this.transitions = transitions;
	}
}
