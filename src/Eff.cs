/*
 * Plain data record of skill effect fields: name, type codes, parameters, resource, direction and
 * IDs.
 */
using UnityEngine;

public class Eff {
	public string	skill_name = string.Empty;
	public int		skill_type, skill_type2;
	public int		paramX, paramY;
	public int		resID;
	public int		turnDir;
	public uint		paramID;
	public uint		ownerID;
	public bool		local;
};
