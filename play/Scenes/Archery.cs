// Scene: Archery (not built yet).
using UnityEngine;
using static Play.Kit;

namespace Play
{
	public static class Archery
	{
		public static void Build()
		{
			Camera("Main Camera", "MainCamera");
		}
	}
}
