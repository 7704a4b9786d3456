// Scene: Swimming (not built yet).
using UnityEngine;
using static Play.Kit;

namespace Play
{
	public static class Swimming
	{
		public static void Build()
		{
			Camera("Main Camera", "MainCamera");
		}
	}
}
