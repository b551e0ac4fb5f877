using System.Runtime;
using System.Collections.Generic;

/// <summary>
/// Starts in the initial state; if registered, it is also updated by GameTools.updateStateMachines.
/// </summary>
public class StateMachine{
	
	private List<State> states;
	private State initialState;
	private State currentState;
	private Entity self;
	
	public StateMachine(List<State> states, State initialState, Entity _self, bool _register){
		this.states = states;
		this.initialState = initialState;
		this.currentState = initialState;
		this.self = _self;
		if(_register){
			GameTools.registerNewMachine(this);
		}
	}

	public List<State> States{
		get {return states;}
	}
	public State InitialState{
		get {return initialState;}
	}
	public State CurrentState{
		get {return currentState;}
	}
	
	public void updateStates(){
		Transition triggeredTransition = null;
		//atempt to find a transition to trigger
		if(currentState.Transitions != null){
			foreach(Transition transition in currentState.Transitions){
				// The first triggered transition in list order wins, so list order sets priority.
				if(transition.isTriggered(self)){
					triggeredTransition = transition;
					break;
				}
			}
		}
		
		//if we triggered a transition, update the currentState
		if(triggeredTransition != null){
			State destinationState = triggeredTransition.TargetState;
			// The queue order is the old state's exit, then the transition's actions, then the new
			// state's entry.
			List<Actions.Handler> callBack = new List<Actions.Handler>();
			//set up the callback
			if(this.currentState.ExitAction != null){
				callBack.Add(currentState.ExitAction);
			}
			if(triggeredTransition.Actions != null){
				foreach(Actions.Handler handle in triggeredTransition.Actions){
					callBack.Add(handle);
				}
			}
			if(destinationState.EntryAction!=null){
				callBack.Add(destinationState.EntryAction);
			}
			
			//update the current state
			this.currentState = destinationState;
			
			//post the actions from the callback
			self.postActions(callBack);
			
		}else{
			//if no transition was triggered, run the current states actions
			self.postActions(currentState.Actions);
		}
	}
}
