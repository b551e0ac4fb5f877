/*
 * Contract that Game, Block and Player implement: type id, handlers, collisions.
 */
using System.Runtime;
using System.Collections.Generic;
using UnityEngine;

public interface Entity{
	int getType();
	void postActions(List<Actions.Handler> actions);
	void collide(Collision collision);
}
