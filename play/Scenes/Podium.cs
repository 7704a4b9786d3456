// Scene: Podium (not built yet).
using UnityEngine;
using static Play.Kit;

namespace Play
{
	public static class Podium
	{
		public static void Build()
		{
			Camera("Main Camera", "MainCamera");
		}
	}
}
