// Scene: Weightlifting (not built yet).
using UnityEngine;
using static Play.Kit;

namespace Play
{
	public static class Weightlifting
	{
		public static void Build()
		{
			Camera("Main Camera", "MainCamera");
		}
	}
}
