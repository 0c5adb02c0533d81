/*
 * Holds one global game mode, read and written through a static property.
 */
using UnityEngine;

public static class Game
{
	public enum Game_Modes{ PLAY, PAUSE, RECORD, REPLAY, SLIDER, EXIT };
	public static Game_Modes Game_mode;
	public static Game_Modes Game_Mode {
		get{return Game_mode;}
		set{Game_mode = value;}
	}
}
