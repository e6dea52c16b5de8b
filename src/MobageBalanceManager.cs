/*
 * Exposes the same native balance request for Android and iOS, and each static getBalance forwards
 * to that entry point with no arguments and no result.
 */
using UnityEngine;
using System.Runtime.InteropServices;
using LitJson;

public class MobageBalanceManagerAndroid {
	[DllImport("libmobage", CallingConvention = CallingConvention.Cdecl)]
	public static extern void MobageSocialRequestDispatchergetBalance();

	public MobageBalanceManagerAndroid () {
	}

	public static void getBalance() {
		MobageSocialRequestDispatchergetBalance();
	}
}

public class MobageBalanceManageriOS {
	/// <summary>
	/// On iOS the native code is linked into the app itself, so the binding uses "__Internal"
	/// instead of a library name.
	/// </summary>
	[DllImport("__Internal", CallingConvention = CallingConvention.Cdecl)]
	public static extern void MobageSocialRequestDispatchergetBalance();

	public MobageBalanceManageriOS () {
	}

	public static void getBalance() {
		MobageSocialRequestDispatchergetBalance();
	}
}
