/*
 * Player actions: update, and adding or removing the player's rigidbody; each casts the actor to
 * Player.
 */
using UnityEngine;
using System;
using System.Runtime;

public class PlayerActions : Actions {
	
	public static void update(Entity actor){
		Player _actor = (Player)actor;
		_actor.update();
	}
	public static void enablePhysics(Entity actor){
		Player _actor = (Player)actor;
		_actor.World.AddComponent<Rigidbody>();
		_actor.World.rigidbody.useGravity = true;
		// Locks Z position and X/Y rotation, so the player moves in the XY plane and spins only
		// around Z.
		_actor.World.rigidbody.constraints= RigidbodyConstraints.FreezePositionZ | RigidbodyConstraints.FreezeRotationX | RigidbodyConstraints.FreezeRotationY;
	}
	
	public static void disablePhysics(Entity actor){
		Player _actor = (Player)actor;
		UnityEngine.Object.Destroy(_actor.World.rigidbody);
	}
}
