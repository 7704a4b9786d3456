// Scene: Javelin (not built yet).
using UnityEngine;
using static Play.Kit;

namespace Play
{
	public static class Javelin
	{
		public static void Build()
		{
			Camera("Main Camera", "MainCamera");
		}
	}
}
