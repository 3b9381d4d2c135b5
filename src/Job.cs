/*
 * Constant identifiers for the three character jobs: integer indices 100 to 102, and string names
 * for each job alone and with a gender prefix. Every _DISABLE variant is its base name with "_1"
 * appended, e.g. "nanfashi" becomes "nanfashi_1".
 */
using UnityEngine;

/// <summary>
/// Job.
/// 职业类型
/// </summary>
class Job
{
	public const int
		ZHANSHI_INDEX = 100,
		FASHI_INDEX = 101,
		DAOSHI_INDEX = 102;

	public const string
		NAN_FASHI = "nanfashi", 
		NAN_FASHI_DISABLE = NAN_FASHI + "_1", 
		NAN_ZHANSHI = "nanzhanshi", 
		NAN_ZHANSHI_DISABLE = NAN_ZHANSHI + "_1", 
		NAN_DAOSHI = "nandaoshi", 
		NAN_DAOSHI_DISABLE = NAN_DAOSHI + "_1", 
		Nv_FASHI = "nvfashi", 
		Nv_FASHI_DISABLE = Nv_FASHI + "_1", 
		Nv_ZHANSHI = "nvzhanshi", 
		Nv_ZHANSHI_DISABLE = Nv_ZHANSHI + "_1", 
		Nv_DAOSHI = "nvdaoshi", 
		Nv_DAOSHI_DISABLE = Nv_DAOSHI + "_1", 
		JOB_FASHI = "fashi", 
		JOB_FASHI_DISABLE = JOB_FASHI + "_1", 
		JOB_DAOSHI = "daoshi", 
		JOB_DAOSHI_DISABLE = JOB_DAOSHI + "_1", 
		JOB_ZHANSHI = "zhanshi", 
		JOB_ZHANSHI_DISABLE = JOB_ZHANSHI + "_1";
}
