using UnityEngine;

/// <summary>
/// Sex.
/// 性别索引
/// </summary>
class Sex
{
	/// <summary>
	/// These start at 200, so they never collide with the Job indices.
	/// </summary>
	public const int 
		NAN = 200,
		NV = 201;	
}
