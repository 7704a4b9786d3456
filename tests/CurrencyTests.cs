/*
 * Loads a one-scene game in this process with 990 gold saved, then checks that the gold label
 * shows it and that money changes are saved.
 */
using System.IO;
using UnityEngine;
using Xunit;

namespace Games.Tests
{
	public class CurrencyTests
	{
		[Fact]
		public void AddMoneyIsCappedAndSaved()
		{
			Engine.Reset();
			PlayerPrefs.Path = Path.GetTempFileName();
			PlayerPrefs.SetInt("currentMoney", 990);
			Engine.RegisterScene(0, "gold", () =>
			{
				var label = new GameObject("gold") { tag = "gold" };
				label.AddComponent<tk2dTextMesh>();
				new GameObject("CurrencyManager").AddComponent<CurrencyManager>();
			});
			Engine.LoadNow(0);
			Assert.Equal("990 G", GameObject.Find("gold").GetComponent<tk2dTextMesh>().shown);
			// 990 + 20 stops at 999, and 999 − 100 leaves 899.
			CurrencyManager.instance.AddMoney(20);
			Assert.Equal(999, PlayerPrefs.GetInt("currentMoney"));
			CurrencyManager.instance.reduceMoney(100);
			Assert.Equal(899, PlayerPrefs.GetInt("currentMoney"));
		}
	}
}
