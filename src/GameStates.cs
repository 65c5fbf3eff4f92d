using System.Collections.Generic;
using UnityEngine;
using RGD;

/// <summary>
/// The screen state machine: each GAME_STATE is bound to the GameManager method that draws it.
/// A state with nothing registered draws nothing.
/// </summary>
public static class GameStates
{
	public static GAME_STATE currentState = GAME_STATE.NONE;
	public static GAME_STATE previousState = GAME_STATE.NONE;

	static Dictionary<GAME_STATE, CurrentState> states = new Dictionary<GAME_STATE, CurrentState>();

	public static void RegisterStates(GAME_STATE state, CurrentState method)
	{
		states[state] = method;
	}

	public static void SetCurrent_State_TO(GAME_STATE state)
	{
		previousState = currentState;
		currentState = state;
	}

	/// <summary>
	/// Draws the current screen.
	/// </summary>
	public static void UpdateState()
	{
		CurrentState method;
		if (states.TryGetValue(currentState, out method))
		{
			method();
		}
	}
}
