// Stand-in for the local notification plugin (the notification service is not rebuilt): sits on
// the PeliController object, keeps the settings it is given and logs them.
using UnityEngine;

public class Ilmoitukset : MonoBehaviour
{
	public int notification1;
	public int notification2;
	public int pisinTyoAika;

	public void Notification1Paalle(int paalla)
	{
		notification1 = paalla;
		Debug.Log("Notifications: notification 1 " + (paalla != 0 ? "on" : "off"));
	}

	public void Notification2Paalle(int paalla)
	{
		notification2 = paalla;
		Debug.Log("Notifications: notification 2 " + (paalla != 0 ? "on" : "off"));
	}

	public void AsetaPisinTyoAika(int sekunnit)
	{
		pisinTyoAika = sekunnit;
		Debug.Log("Notifications: longest work time " + sekunnit + " s");
	}
}
