// Scene: Dash (not built yet).
using UnityEngine;
using static Play.Kit;

namespace Play
{
	public static class Dash
	{
		public static void Build()
		{
			Camera("Main Camera", "MainCamera");
		}
		public static void BuildHurdle()
		{
			Camera("Main Camera", "MainCamera");
		}
	}
}
