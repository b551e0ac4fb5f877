using System.Runtime;
using System.Collections.Generic;

public class Transition{
	
	private State targetState; //target state to transition to
	private List<Actions.Handler> actions; //optional action(s) to run when triggered
	private TransitionConditions.Handler handler; //our conditional evaluation

	public Transition(State targetState, List<Actions.Handler> actions, TransitionConditions.Handler handler){
		this.targetState = targetState;
		this.actions = actions;
		this.handler = handler;
	}
	
	public State TargetState{
		get {return targetState;}
	}
	
	public List<Actions.Handler> Actions{
		get {return actions;}
	}
	//is this transition triggered?
	//return true if triggered, false if not
	//when false, state machine will continue to evaluate
	// the current states actions
	public bool isTriggered(Entity self){
		if(handler == null){
			return false;
		}
		return handler(self);
	}
}
