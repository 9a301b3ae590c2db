// Stand-in for the ad plugin, an ad service that is not rebuilt here: it serves no ad. It records
// that a banner was asked for and counts the interstitials asked for, printing a line for each.
using UnityEngine;

public class Admob : MonoBehaviour {

		public bool bannerPedido;
		public int interstitialsPedidos;

		public void ShowBanner () {
				bannerPedido = true;
		}

		public void ShowInterstitial () {
				interstitialsPedidos++;
				Debug.Log("[ad] interstitial asked for (" + interstitialsPedidos + ")");
		}
}
