// Scene: HammerThrow (not built yet).
using UnityEngine;
using static Play.Kit;

namespace Play
{
	public static class HammerThrow
	{
		public static void Build()
		{
			Camera("Main Camera", "MainCamera");
		}
	}
}
