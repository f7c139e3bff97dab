// Stand-in for the game services plugin, leaderboards, achievements and sign-in (the service is
// not rebuilt): sits on the PeliController object and logs what it gets; a sign-in is answered
// as disconnected.
using UnityEngine;

public class PeliPalvelut : MonoBehaviour
{
	private int leaderboard;

	public void AsetaNLeaderboard(int nro)
	{
		leaderboard = nro;
	}

	public void AsetaLeaderboards(int arvo)
	{
		Debug.Log("Game services: leaderboard " + leaderboard + " score " + arvo);
	}

	public void AvaaLeaderboards()
	{
		Debug.Log("Game services: leaderboards not available");
	}

	public void NaytaAchievements()
	{
		Debug.Log("Game services: achievements not available");
	}

	public void Achievement(int nro)
	{
		Debug.Log("Game services: achievement " + nro);
	}

	public void ConnectToPlaySertivce()
	{
		Debug.Log("Game services: no service to sign in to");
		SendMessage("PlayerDisconected");
	}
}
