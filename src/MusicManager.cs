/*
 * Plays three background tracks in a random order that repeats, plus numbered one-shot effects,
 * through AudioSource components on the same object. Awake binds those sources by their component
 * order and shuffles the track order. If music is on, it then starts ArvoJaSoita, which
 * reschedules itself after each track. The setters mute sound, switch effects on or off and change
 * volume at runtime.
 */
using UnityEngine;
using System.Collections.Generic;
[System.Serializable]
public class MusicManager : MonoBehaviour
{
	public bool kaytaMusiikkia = true;
	public bool kaytaSfx = true;
	/// <summary>
	/// Source order matters: component 0 is the music player, 1 to 14 are the effects in
	/// SoitaAani's numbering plus one, and 15 is the ending music, so at least sixteen sources are
	/// needed.
	/// </summary>
	private AudioSource mainMusic;
	public AudioClip[] mainMusics;
	private AudioSource kolikonHeitto;
	private AudioSource cashRegister;
	private AudioSource kolikkoMaasta;
	private AudioSource buttonSound1;
	private AudioSource buttonSound2;
	private AudioSource powerupSound;
	private AudioSource levelupSound1;
	private AudioSource notification1;
	private AudioSource levelupSound2;
	private AudioSource switchSound;
	private AudioSource notification2;
	private AudioSource kolikkohaltuun;
	private AudioSource rahasakkiSound;
	private AudioSource notification3;
	private AudioSource loppuMusiikki;
	private int[] rndJarjestys = new int[]{0,1,2};//0-2
	private List<int> rndJarjestysVertailu = new List<int>();
	private int jarjestysIndeksi;
		
	public virtual void  Awake ()
	{
		Component[] eri = GetComponents(typeof(AudioSource));
		mainMusic = (AudioSource)eri [0];
		kolikonHeitto = (AudioSource)eri [1];
		cashRegister = (AudioSource)eri [2];
		kolikkoMaasta = (AudioSource)eri [3];
		buttonSound1 = (AudioSource)eri [4];
		buttonSound2 = (AudioSource)eri [5];
		powerupSound = (AudioSource)eri [6];
		levelupSound1 = (AudioSource)eri [7];
		notification1 = (AudioSource)eri [8];
		levelupSound2 = (AudioSource)eri [9];
		switchSound = (AudioSource)eri [10];
		notification2 = (AudioSource)eri [11];
		kolikkohaltuun = (AudioSource)eri [12];
		rahasakkiSound = (AudioSource)eri [13];
		notification3 = (AudioSource)eri [14];
		loppuMusiikki = (AudioSource)eri [15];
		
		rndJarjestysVertailu.Add(0);
		rndJarjestysVertailu.Add(1);
		rndJarjestysVertailu.Add(2);
		// Draws without replacement: for example rndArvo 1 takes 1 and leaves [0,2], then rndArvo
		// 0 takes 0, and the last slot gets 2, giving the order 1,0,2.
		int rndArvo = Random.Range(0, 3);
		rndJarjestys[0] = rndJarjestysVertailu[rndArvo];
		rndJarjestysVertailu.RemoveAt(rndArvo);
		rndArvo = Random.Range(0, 2);
		rndJarjestys[1] = rndJarjestysVertailu[rndArvo];
		rndJarjestysVertailu.RemoveAt(rndArvo);
		rndJarjestys[2] = rndJarjestysVertailu[0];
		if(kaytaMusiikkia) ArvoJaSoita();
	}
	public virtual void  Start ()
	{ 		 
	}
	public virtual void ArvoJaSoita ()
	{ 
		int arvo = rndJarjestys[jarjestysIndeksi];
		mainMusic.clip = mainMusics[arvo]; 
		mainMusic.Play();
		// The next track starts 2 s after this one's length; the index wraps after three, so the
		// same shuffled order repeats, and mainMusics needs at least three clips.
		Invoke("ArvoJaSoita", mainMusics[arvo].length+2);
		jarjestysIndeksi++;
		if(jarjestysIndeksi > 2) jarjestysIndeksi = 0;
	}
	public virtual void SoitaAani ()
	{ 
		SoitaAani(0);
	}
	public virtual void SoitaAani (int nro)
	{ 
		SoitaAani(nro, 0);
	}
	public virtual void SoitaAani (int nro, float omaPitch)
	{ 
		if(!kaytaSfx) return;
		// Only sound 0 gets a pitch: a random one between 1.35 and 1.5 unless omaPitch is given,
		// and a given pitch stays on that source until the next call for sound 0.
		if(nro == 0 && omaPitch == 0) kolikonHeitto.pitch = Random.Range(1.35f, 1.5f); else if(nro == 0 && omaPitch != 0) kolikonHeitto.pitch = omaPitch;
			
		// Numbers outside 0 to 13 play nothing.
		if(nro == 0) kolikonHeitto.Play(); 
		else if(nro == 1) cashRegister.Play();
		else if(nro == 2) kolikkoMaasta.Play();
		else if(nro == 3) buttonSound1.Play();
		else if(nro == 4) buttonSound2.Play();
		else if(nro == 5) powerupSound.Play();
		else if(nro == 6) levelupSound1.Play();
		else if(nro == 7) notification1.Play();
		else if(nro == 8) levelupSound2.Play();
		else if(nro == 9) switchSound.Play();
		else if(nro == 10) notification2.Play();
		else if(nro == 11) kolikkohaltuun.Play();
		else if(nro == 12) rahasakkiSound.Play();
		else if(nro == 13) notification3.Play();
	}
	public virtual void OdotaJaAloitaMusiikkiAlusta ()
	{
		CancelInvoke("ArvoJaSoita");
		mainMusic.Stop();
		// The index is not reset, so after 8 s the next track in the shuffled order plays.
		Invoke("ArvoJaSoita", 8);
	}
	public virtual void SoitaLoppuMusiikki ()
	{
		// Plays regardless of kaytaSfx or the music mute.
		loppuMusiikki.Play(); 
	}
	public virtual void  AsetaMusiikki (int paalla)
	{ 
		// Muting leaves the ArvoJaSoita chain running, so tracks keep changing while silent.
		if(paalla != 0) mainMusic.mute = false; else mainMusic.mute = true;
	}
	public virtual void AsetaSfx (int paalla)
	{ 
		if(paalla != 0) kaytaSfx = true; else kaytaSfx = false;
	}
	public virtual void AsetaMusiikinVolume (float uusiVolume)
	{ 
		mainMusic.volume = uusiVolume;
	}
	public virtual void AsetaSfxVolume (float uusiVolume)
	{ 
		kolikonHeitto.volume = uusiVolume;
		// The other effect sources, the 3rd to the 15th, get it too; the two music sources keep
		// theirs.
		Component[] eri = GetComponents(typeof(AudioSource));
		for(int i = 2; i < 15; i++) ((AudioSource)eri[i]).volume = uusiVolume;
	}
	
	public virtual bool OnkoMutella ()
	{ 
		return mainMusic.mute;
	}
}
