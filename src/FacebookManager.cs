using UnityEngine;
using Facebook.Unity;

/// <summary>
/// Shares the game's store link and sends app invites through the Facebook SDK.
/// </summary>
public class FacebookManager : MonoBehaviour {
	public static FacebookManager instance;

	void Awake () {
		instance = this;
		if (!FB.IsInitialized) {
			FB.Init();
		}
	}

	public void ShareLink(){
		FB.ShareLink(new System.Uri(MyConstan.linkApp), MyConstan.nameGame, "", new System.Uri(MyConstan.linkImageShare));
	}

	public void Invite(){
		FB.Mobile.AppInvite(new System.Uri(MyConstan.linkApp), new System.Uri(MyConstan.linkImageShare));
	}
}
