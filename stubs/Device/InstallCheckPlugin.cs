// Stand-in for the device plug-in InstallCheckPlugin, which asks the OS whether an app is installed.
using System.Collections.Generic;
using UnityEngine;

public class InstallCheckPlugin : MonoBehaviour {

	/// <summary>Package names counted as installed; empty unless the host fills it.</summary>
	public static List<string> installed_packages = new List<string> ();

	public bool isInstalled (string package) {
		return installed_packages.Contains (package);
	}
}
