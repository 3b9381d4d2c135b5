/*
 * Describes one action as an integer kind taken from the constants below, plus a direction, a grid
 * cell, a float position and an optional Eff record.
 */
using UnityEngine;

public class Action {
	public const int noAction	= 0;
	public const int walk		= 1;
	public const int run		= 2;
	public const int prepare	= 3;
	public const int attack		= 4;
	public const int magic		= 5;
	public const int injury		= 6; 
	public const int die		= 7;
	public const int mount_idle = 8;
	public const int mount_run	= 9;
	public const int turn		= 10;

	public int			action = noAction;
	public int			dir = -1;
	public int			nx, ny;
	public float		newx, newy;
	public Eff			eff = null;
};
