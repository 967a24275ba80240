// Stand-in of the game's bridge to the native mobile platform (billing, analytics, ad views,
// notifications, server time and the Android activity). Billing always answers unpaid: no
// purchase ever completes, so Afford.affordSuccess is never called. Analytics and ad calls are
// logged and show nothing. Its clock is this machine's clock at the start plus the game's time
// since (Engine.startClock + Time.realtimeSinceStartup), so waiting in the game is time passing.
using System;
using System.IO;
using UnityEngine;

public static class PlatformCenter
{
	/// <summary>Server time in seconds since 1970; 0 until getServerTime has run.</summary>
	public static long serverTime;
	/// <summary>Day of the week of serverTime, 0 = Sunday.</summary>
	public static int weeklyDayIndex;
	/// <summary>The Android activity; its native energy timing is done here from the clock.</summary>
	public static AndroidJavaObject currentActivity = new Activity();

	/// <summary>The phone's clock: the wall clock at the start plus the game's time since.</summary>
	private static DateTimeOffset now
	{
		get { return Engine.startClock.AddSeconds(Time.realtimeSinceStartup); }
	}

	public static void getServerTime()
	{
		serverTime = now.ToUnixTimeSeconds();
		weeklyDayIndex = (int)now.DayOfWeek;
	}

	/// <summary>Day of the week on the phone, 0 = Sunday.</summary>
	public static int getNowPhoneDay()
	{
		return (int)now.ToLocalTime().DayOfWeek;
	}

	public static void callBilling(int productIndex) { log("callBilling " + productIndex + ": unpaid"); }
	public static void buyCoin(int pack, int phase) { log("buyCoin " + pack + " " + phase); }
	public static void buyDiamond(int pack, int phase) { log("buyDiamond " + pack + " " + phase); }
	public static void buyEnemyAdd(int phase) { log("buyEnemyAdd " + phase); }
	public static void buyGoldDouble(int phase) { log("buyGoldDouble " + phase); }
	public static void buyPlane(int planeIndex) { log("buyPlane " + planeIndex); }
	public static void buyWeapon(int weaponIndex) { log("buyWeapon " + weaponIndex); }
	public static void upgradeWeapon(int weaponIndex, int level) { log("upgradeWeapon " + weaponIndex + " " + level); }
	public static void addClip(int weaponIndex) { log("addClip " + weaponIndex); }
	public static void diamondSpendType(int kind, int count) { log("diamondSpendType " + kind + " " + count); }
	public static void levelDiff(int result, int level) { log("levelDiff " + result + " " + level); }
	public static void bossLock(int bossIndex) { log("bossLock " + bossIndex); }
	public static void useStage(int kind) { log("useStage " + kind); }
	public static void cancelNotification(int id) { log("cancelNotification " + id); }
	public static void showFreatureView(int place) { log("showFreatureView " + place); }
	public static void hideFreatureView() { log("hideFreatureView"); }
	public static void overScreenShowView() { log("overScreenShowView"); }
	public static void closeScreenView() { log("closeScreenView"); }

	/// <summary>No full-screen view is ever shown here.</summary>
	public static bool checkScreenViewIsShowing()
	{
		return false;
	}

	private static void log(string message)
	{
		Debug.Log("PlatformCenter." + message);
	}

	/// <summary>
	/// The activity's energy clock, on the phone's clock: one point every ENERGY_SECONDS, counted
	/// from the last time points were handed out, which is kept in a file under
	/// Application.persistentDataPath.
	/// </summary>
	public class Activity : AndroidJavaObject
	{
		public const int ENERGY_SECONDS = 600;

		private static string clockPath
		{
			get { return Path.Combine(Application.persistentDataPath, "energy_clock.txt"); }
		}

		public override T Call<T>(string methodName, params object[] args)
		{
			long now = PlatformCenter.now.ToUnixTimeSeconds();
			long last;
			if (!File.Exists(clockPath) || !long.TryParse(File.ReadAllText(clockPath), out last))
			{
				last = now;
				writeClock(now);
			}
			long points = (now - last) / ENERGY_SECONDS;
			if (methodName == "GetEnemyLastTime")
			{
				// Seconds to the next point.
				return (T)(object)(int)(ENERGY_SECONDS - (now - last) % ENERGY_SECONDS);
			}
			if (methodName == "GetEnemyDiffTime")
			{
				// Points due since the last call; the clock keeps the part of a period left over.
				writeClock(last + points * ENERGY_SECONDS);
				return (T)(object)(int)points;
			}
			return base.Call<T>(methodName, args);
		}

		private static void writeClock(long time)
		{
			Directory.CreateDirectory(Application.persistentDataPath);
			File.WriteAllText(clockPath, time.ToString());
		}
	}
}
