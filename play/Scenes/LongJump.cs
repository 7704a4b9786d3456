// Scene: LongJump (not built yet).
using UnityEngine;
using static Play.Kit;

namespace Play
{
	public static class LongJump
	{
		public static void Build()
		{
			Camera("Main Camera", "MainCamera");
		}
	}
}
