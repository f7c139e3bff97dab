/*
 * Runs the shared message window, the scroll menu and its sub-views, the library views, the camera
 * stations, films, achievements, leaderboards and Virtual Card spending for the game controller. A
 * question goes through AvaaIkkunaYN, then the AvaaIkkuna coroutine, which waits until no window
 * is open, then Ikkuna, which waits for a clear screen before showing it. AsetaYNVastaus stores
 * the answer in YNVastaus and closes the window, and that lets the next queued window through.
 * Spending coroutines such as EndrKoulutus and Vaihtoraha poll YNVastaus and fall back to
 * HankiLisaaVC when Virtual Cards run short. Progress gates read the shared tutorial counter, and
 * one-off events are remembered in PlayerPrefs keys.
 */
using System;
using UnityEngine;
using System.Collections;

public partial class PeliController : MonoBehaviour
{

/// <summary>
/// Hides every library view, then shows only the chosen one and remembers its index. An index
/// outside kirjastoNakymat throws before nKirjastoNakyma is set. Views 0 and 1 also reset the
/// camera controller state; other indexes only switch the visible object.
/// </summary>
public virtual void  AvaaKirjastoNakyma ( int uusiNakyma  ){
AvaaKirjastoObjektit ( true );
int a = 0;
for ( ;(a < kirjastoNakymat.Length); ){
{
kirjastoNakymat[a].SetActive ( false );
}
++a;
};
kirjastoNakymat[uusiNakyma].SetActive ( true );
nKirjastoNakyma = uusiNakyma;
if ( uusiNakyma == 0 ){
AvaaTyo ( false );
tc.PaivitaAsetetaanKoulutus (  );
cc.tila = 0;
}
else {
if ( uusiNakyma == 1 ){
cc.tila = 0;
StartCoroutine ( tc.PaivitaKoulutuksessa (  ) );
}
}
}

/// <summary>
/// Upgrades the endurance of the worker in the current room after a Yes answer. The price is
/// compared with setelit only after the answer, so the balance at that moment decides between
/// paying and offering to buy more cards.
/// </summary>
public virtual IEnumerator  EndrKoulutus (   ){
int hinta = tc.LaskeTyontekijanEndrHinta (  );
var nimi = tc.HaeHuoneenTyontekijanNimi (  );
AvaaIkkunaYN ( "Upgrade " + nimi + "\'s endurance\nfor " + MuotoileRaha ( hinta ) + " Virtual Cards?" );
// YNVastaus is 0 while waiting, 1 for No and 2 for Yes, set by AsetaYNVastaus. AvaaIkkuna clears it
// as soon as the question is asked, so an answer to an earlier dialog does not pass this wait.
while ( YNVastaus == 0 ){
yield return new WaitForSeconds ( 0 );
}
if ( YNVastaus == 1 )
{
yield break;
}
// Paying adds the same amount to vcKaytetty, which feeds the Virtual Card achievements and
// leaderboard, and saves before closing the library objects.
if ( setelit >= hinta ){
setelit = setelit - hinta;
vcKaytetty = vcKaytetty + hinta;
PaivitaTekstit (  );
TallennaOleelliset (  );
tc.NostaEndurance (  );
AvaaKirjastoObjektit ( false );
}
else {
StartCoroutine ( HankiLisaaVC ( hinta ) );
}
}

/// <summary>
/// Clearing YNVastaus happens before the first yield, so a caller that polls right after starting
/// this sees 0 at once.
/// </summary>
public virtual IEnumerator  AvaaIkkuna ( string teksti , string nappiTeksti , bool YN , Sprite iSprite ){
if ( YN ){
YNVastaus = 0;
}
// Windows queue here: each waits, checking every frame, until the one on screen is closed by
// SuljeIkkuna.
while ( ikkunaAuki ){
yield return new WaitForSeconds ( 0 );
}
StartCoroutine ( Ikkuna ( teksti , nappiTeksti , YN , iSprite ) );
}

public virtual void  AvaaIkkuna ( string teksti , string nappiTeksti ){
StartCoroutine ( AvaaIkkuna ( teksti , nappiTeksti , false , null ) );
}

public virtual void  AvaaIkkuna ( string teksti , Sprite iSprite ){
StartCoroutine ( AvaaIkkuna ( teksti , "Continue" , false , iSprite ) );
}

public virtual void  AvaaIkkuna ( string teksti ){
StartCoroutine ( AvaaIkkuna ( teksti , "Continue" , false , null ) );
}

/// <summary>
/// In Yes/No mode Ikkuna never writes nappiTeksti to the button label, so the text passed here has
/// no visible effect.
/// </summary>
public virtual void  AvaaIkkunaYN ( string teksti , string nappiTeksti ){
StartCoroutine ( AvaaIkkuna ( teksti , nappiTeksti , true , null ) );
}

public virtual void  AvaaIkkunaYN ( string teksti , Sprite iSprite ){
StartCoroutine ( AvaaIkkuna ( teksti , "Yes,No" , true , iSprite ) );
}

public virtual void  AvaaIkkunaYN ( string teksti ){
StartCoroutine ( AvaaIkkuna ( teksti , "Yes,No" , true , null ) );
}

/// <summary>
/// Holds the window back while a room view at camera X -40 is in room state 3, while the camera is
/// past X -110 (the Pong station and film view sit at -120), and while task graphics or the rewards
/// box are showing.
/// </summary>
public virtual IEnumerator  Ikkuna ( string teksti , string nappiTeksti , bool YN , Sprite iSprite ){
while ( ( ( tc.HaeNHuoneTila (  ) == 3 ) && ( cc.HaeKameranPaikkaX (  ) == -40f ) ) && ( huoneObject.activeInHierarchy ) ){
yield return new WaitForSeconds ( 0.2f );
}
while ( cc.HaeKameranPaikkaX (  ) < -110f ){
yield return new WaitForSeconds ( 0 );
}
while ( ( ( ( taskGrafiikat.activeInHierarchy )) || ( RewardsLaatikko.activeInHierarchy ) )) {
yield return new WaitForSeconds ( 0 );
}
// The large collider goes on together with the window and off again in SuljeIkkuna.
isoCollider.SetActive ( true );
ikkunaAuki = true;
ikkuna.SetActive ( true );
ikTeksti.text = teksti;
ikSprite.sprite = iSprite;
// Without a sprite the text sits at local Y 0.4; with one it is raised to 1.02266 so both fit.
if ( iSprite == null ){
ikTr.localPosition = new Vector3 ( ikTr.localPosition.x , 0.4f , ikTr.localPosition.z );
}
else {
ikTr.localPosition = new Vector3 ( ikTr.localPosition.x , 1.02266f , ikTr.localPosition.z );
}
if ( !(YN) ){
YNNapit.SetActive ( false );
continueNappi.SetActive ( true );
ikNappi.text = nappiTeksti;
}
else {
// Reset again here because a queued window may have been waiting while an earlier answer was set.
YNVastaus = 0;
continueNappi.SetActive ( false );
YNNapit.SetActive ( true );
}
ikkunaLC.Kaynnista (  );
yield break;
}

/// <summary>
/// Resets the window animation before hiding it, so the next Ikkuna call starts it from the
/// beginning.
/// </summary>
public virtual void  SuljeIkkuna (   ){
ikkunaLC.AsetaAlkuun (  );
ikkuna.SetActive ( false );
ikkunaAuki = false;
isoCollider.SetActive ( false );
}

public virtual void  PaivitaIkkunaTeksti ( string teksti ){
ikTeksti.text = teksti;
}

public virtual bool OnkoIkkunaAuki (   ){
return ikkunaAuki;
}

/// <summary>
/// True stores 2 and false stores 1; 0 stays reserved for "no answer yet". Closing the window here
/// releases any window still queued in AvaaIkkuna.
/// </summary>
public virtual void  AsetaYNVastaus ( bool vastaus ){
if ( vastaus ){
YNVastaus = 2;
}
else {
YNVastaus = 1;
}
SuljeIkkuna (  );
}

/// <summary>
/// Toggles the scroll menu. While a toggle is in progress scrollMenuLiikkuu blocks a second one.
/// </summary>
public virtual IEnumerator  AvaaMenu (   ){
if ( scrollMenuLiikkuu )
{
yield break;
}
var kameranPaikkaX = ((float)(cc.HaeKameranPaikkaX (  )));
// At X 120 or -120 (the Arpa and Pong stations) the menu cannot be opened or closed; at X 40 (the
// clothes station) it can only be closed.
if ( ( kameranPaikkaX == 120f ) || ( kameranPaikkaX == -120f ) ) {
yield break;
}
if ( ( kameranPaikkaX == 40f ) && ( !(scrollMenuObj.activeInHierarchy) ) ){
yield break;
}
// Closing turns cc2 back on, hides the sub-views and lets menuClamp run back, then deactivates the
// menu after 0.1 s.
if ( scrollMenuObj.activeInHierarchy ){
cc2.paalla = true;
SuljeMenuNakymat (  );
scrollMenuLiikkuu = true;
menuClamp.Jatka (  );
yield return new WaitForSeconds ( 0.1f );
scrollMenuObj.SetActive ( false );
scrollMenuLiikkuu = false;
subGUI1.SetActive ( true );
}
else{
// Opening the menu is the awaited step at tutorial 12, sub-step 0.
if ( ( ( tutorial == 12 )) && ( subTutorial == 0 ) ){
SeuraavaVaihde (  );
}
cc2.paalla = false;
scrollMenuLiikkuu = true;
scrollMenuObj.SetActive ( true );
AvaaMenuNakyma ( 0 );
menuClamp.Kaynnista (  );
yield return new WaitForSeconds ( 0.05f );
scrollMenuLiikkuu = false;
subGUI1.SetActive ( false );
}
}

public virtual void  AvaaMenuNakyma ( int uusiNakyma  ){
// Before tutorial 14, only views 0 and 3 open; any other view shows a notice and leaves the
// current view as it is.
if ( ( ( tutorial < 14 )) && ( ( ( ( uusiNakyma != 3 )) && ( uusiNakyma != 0 ) )) ){
AvaaIkkuna ( "Complete the tutorial first!" );
}
else {
int a = 0;
for ( ;(a < alaMenut.Length); ){
{
alaMenut[a].SetActive ( false );
}
++a;
};
alaMenut[uusiNakyma].SetActive ( true );
if ( ( ( uusiNakyma == 0 )) || ( uusiNakyma == 2 ) ){
PaivitaVideoSprite ( uusiNakyma );
}
if ( uusiNakyma == 1 ){
// Computed as long so that the sum of spent money and slices cannot overflow int.
var rahaaTienattu = ((long)(rahaaKaytetty)) + slices;
((TextMesh)(GameObject.Find ( "ennatysCPM" ).GetComponent (typeof(TextMesh)) )).text = ( ( ( string.Empty ) + ( MuotoileRaha ( ennatysCPM ) ) ));
((TextMesh)(GameObject.Find ( "KolikoitaHeitetty" ).GetComponent (typeof(TextMesh)) )).text = ( ( ( string.Empty ) + ( MuotoileRaha ( kolikoitaHeitetty ) ) ));
((TextMesh)(GameObject.Find ( "ennatysHuoneet" ).GetComponent (typeof(TextMesh)) )).text = ( ( ( string.Empty ) + ( MuotoileRaha ( ostetutHuoneet ) ) ));
((TextMesh)(GameObject.Find ( "ennatysRahaaTienattu" ).GetComponent (typeof(TextMesh)) )).text = ( ( ( string.Empty ) + ( MuotoileRahaL ( rahaaTienattu ) ) ));
((TextMesh)(GameObject.Find ( "ennatysRahaaKaytetty" ).GetComponent (typeof(TextMesh)) )).text = ( ( ( string.Empty ) + ( MuotoileRaha ( rahaaKaytetty ) ) ));
((TextMesh)(GameObject.Find ( "ennatysVCKaytetty" ).GetComponent (typeof(TextMesh)) )).text = ( ( ( string.Empty ) + ( MuotoileRaha ( vcKaytetty ) ) ));
LahetaLeaderboardille (  );
// Each threshold is checked on its own, so reaching 100,000,000 spent also sends achievements 18
// and 17; repeat sends are left to the achievement receiver.
if ( rahaaKaytetty >= 100000000 ){
AsetaAchievement ( 19 );
}
if ( rahaaKaytetty >= 20000000 ){
AsetaAchievement ( 18 );
}
if ( rahaaKaytetty >= 1000000 ){
AsetaAchievement ( 17 );
}
if ( vcKaytetty >= 1000 ){
AsetaAchievement ( 21 );
}
if ( vcKaytetty >= 25 ){
AsetaAchievement ( 20 );
}
TarkistaAchievementit (  );
}
if ( uusiNakyma == 7 ){
// The preview shows the pending selection indexes, not the applied ones, until SwHyvaksyValinta is
// called.
Sprite pikkuKuva = paikka[swindeksi].pikkuKuva;
((SpriteRenderer)(GameObject.Find ( "VaihtuvaYmparistoKuva" ).GetComponent (typeof(SpriteRenderer)) )).sprite = pikkuKuva;
Sprite iSprite = null;
// Pet index 0 means no pet, so kokoKuvat is read at swindeksi2 - 1; for example swindeksi2 3 shows
// kokoKuvat[2].
if ( swindeksi2 > 0 ){
iSprite = ((Lemmikki)(GameObject.Find ( "elainpaa" ).GetComponent (typeof(Lemmikki)) )).kokoKuvat[swindeksi2 - 1];
}
else{
iSprite = null;
}
((SpriteRenderer)(GameObject.Find ( "VaihtuvaElainKuva" ).GetComponent (typeof(SpriteRenderer)) )).sprite = iSprite;
}
}
}

public virtual void  SuljeMenuNakymat (   ){
int a = 0;
for ( ;(a < alaMenut.Length); ){
{
alaMenut[a].SetActive ( false );
}
++a;
};
}

public virtual void  MenuBack (   ){
AvaaMenuNakyma ( 0 );
}

public virtual void  MenuSubBack ( int uusiSubMenu  ){
AvaaMenuNakyma ( uusiSubMenu );
}

/// <summary>
/// Opens the menu straight at one view, but only when no other screen or window is up. Opening
/// AvaaMenu sets view 0 before its first yield, and the call after it then replaces that with
/// uusiNakyma.
/// </summary>
public virtual void  AvaaKokonaanNakyma ( int uusiNakyma  ){
if ( ( ( ( scrollMenuObj.activeInHierarchy ) || ( kauppaObject.activeInHierarchy ) ) || ( tyoObject.activeInHierarchy ) ) || ( huoneObject.activeInHierarchy ) ){
return ;
}
if ( kerrosNakyma.activeInHierarchy ){
return ;
}
if ( topWorkerObj.activeInHierarchy ){
return ;
}
if ( ikkunaAuki ){
return ;
}
StartCoroutine ( AvaaMenu (  ) );
AvaaMenuNakyma ( uusiNakyma );
}

/// <summary>
/// Steps the pending environment index by one within 0 to ymparistolevel. For example, with
/// ymparistolevel 2 and swindeksi 2, a positive step returns and leaves the preview unchanged.
/// </summary>
public virtual void  SwVaihdaYmparistoa ( int suunta  ){
if ( suunta > 0 ){
if ( ymparistolevel <= swindeksi ){
return ;
}
swindeksi = swindeksi + 1;
}
else {
if ( swindeksi <= 0 ){
return ;
}
swindeksi = swindeksi - 1;
}
Sprite pikkuKuva = paikka[swindeksi].pikkuKuva;
((SpriteRenderer)(GameObject.Find ( "VaihtuvaYmparistoKuva" ).GetComponent (typeof(SpriteRenderer)) )).sprite = pikkuKuva;
}

/// <summary>
/// Same stepping for the pet index, bounded by 0 and elainlevel, where 0 clears the preview sprite.
/// </summary>
public virtual void  SwVaihdaElainta ( int suunta  ){
if ( suunta > 0 ){
if ( elainlevel <= swindeksi2 ){
return ;
}
swindeksi2 = swindeksi2 + 1;
}
else {
if ( swindeksi2 <= 0 ){
return ;
}
swindeksi2 = swindeksi2 - 1;
}
Sprite iSprite = null;
if ( swindeksi2 > 0 ){
iSprite = ((Lemmikki)(GameObject.Find ( "elainpaa" ).GetComponent (typeof(Lemmikki)) )).kokoKuvat[swindeksi2 - 1];
}
else{
iSprite = null;
}
((SpriteRenderer)(GameObject.Find ( "VaihtuvaElainKuva" ).GetComponent (typeof(SpriteRenderer)) )).sprite = iSprite;
}

/// <summary>
/// Applies both pending preview indexes at once.
/// </summary>
public virtual void  SwHyvaksyValinta (   ){
VaihdaYmparisto ( swindeksi );
VaihdaElain ( swindeksi2 );
}

/// <summary>
/// tekstiPaalla stays true for tAika seconds, after which the centre text is cleared whatever was
/// written to it meanwhile.
/// </summary>
public virtual IEnumerator  NaytaTeksti ( string teksti , float tAika , bool tFade ){
tekstiPaalla = true;
if ( tFade ){
GameObject.Find ( "CenterText" ).SendMessage ( "Fade" );
}
cTeksti.text = teksti;
yield return new WaitForSeconds ( tAika );
cTeksti.text = string.Empty;
tekstiPaalla = false;
}

public virtual bool TekstiPaalla (   ){
return tekstiPaalla;
}

/// <summary>
/// The spawned text uses this controller's rotation. When it follows the camera it is parented to
/// it and its LoopClamp gets AsetaKohdatZ(2).
/// </summary>
public virtual void  SpawnTeksti ( string teksti , Vector3 paikka , int tNro , bool seuraaKameraa ){
var instance = Instantiate ( spawnTekstit[tNro] , paikka , transform.rotation ) as GameObject;
((TextMesh)(instance.GetComponent (typeof(TextMesh)) )).text = teksti;
if ( seuraaKameraa ){
instance.transform.parent = kamera.transform;
((LoopClamp)(instance.GetComponent (typeof(LoopClamp)) )).AsetaKohdatZ ( 2 );
}
}

public virtual void  SpawnTeksti ( string teksti , Vector3 paikka , int tNro ){
SpawnTeksti ( teksti , paikka , tNro , false );
}

public virtual void  SpawnTeksti ( string teksti , Vector3 paikka ){
SpawnTeksti ( teksti , paikka , 0 );
}

/// <summary>
/// Moves the camera along X by 10 units per step; for example -2 moves it 20 units left, and 0
/// leaves it unchanged.
/// </summary>
public virtual void  SiirraKamera ( int uusiKohta  ){
if ( uusiKohta >= 1 ){
var localPosition = kamera.transform.localPosition;
localPosition.x = kamera.transform.localPosition.x + ( ((float)(10)) * uusiKohta );
kamera.transform.localPosition = localPosition;
}
else {
if ( uusiKohta <= -1 ){
var localPosition = kamera.transform.localPosition;
localPosition.x = kamera.transform.localPosition.x + ( ((float)(10)) * uusiKohta );
kamera.transform.localPosition = localPosition;
}
}
}

/// <summary>
/// Each station has a fixed camera X: Tyot -40, Home 0, Kirjasto -80, Vaatevaihto 40, Arpa 120,
/// Pong -120. A name not listed does nothing.
/// </summary>
public virtual void  SiirraKamera ( string uusiPaikka  ){
if ( uusiPaikka == "Tyot" ){
// Tyot keeps the previous Y from kameranEdellinenY and does nothing if the camera is already at
// -40.
if ( cc.HaeKameranPaikkaX (  ) != -40f ){
cc.AsetaKameranPaikka ( -40 , kameranEdellinenY );
cc.tila = 1;
cc2.kuvakulma = 1;
cc2.paalla = true;
kauppaIkkunaNappi.SetActive ( false );
tyoIkkunaNappi.SetActive ( true );
TyopaikkaExpandAnim ( true );
}
else {
return ;
}
}
else {
if ( uusiPaikka == "Home" ){
cc.AsetaKameranPaikka ( 0 , 0 );
cc.tila = 0;
cc2.kuvakulma = 2;
cc2.paalla = true;
tyoIkkunaNappi.SetActive ( false );
kauppaIkkunaNappi.SetActive ( true );
TyopaikkaExpandAnim ( false );
}
else {
if ( uusiPaikka == "Kirjasto" ){
cc.AsetaKameranPaikka ( -80 , 0 );
cc.tila = 0;
cc2.kuvakulma = 0;
cc2.paalla = true;
kauppaIkkunaNappi.SetActive ( false );
tyoIkkunaNappi.SetActive ( false );
TyopaikkaExpandAnim ( false );
// The library introduction shows only once, on the first visit, because the KirjastossaVierailtu
// key is then set.
if ( !(PlayerPrefs.HasKey ( "KirjastossaVierailtu" )) ){
AvaaIkkuna ( "Here you can\ntrain your workers.\n\nStudying gives xp to workers,\nand there\'s an endurance\nupgrade available once\nthe worker reaches level 10." );
PlayerPrefs.SetInt ( "KirjastossaVierailtu" , 1 );
}
}
else {
if ( uusiPaikka == "Vaatevaihto" ){
// The clothes station stays locked before tutorial 12, and entering it at step 12 advances the
// tutorial.
if ( tutorial < 12 ){
AvaaIkkuna ( "Complete the tutorial first!" );
}
else {
if ( tutorial == 12 ){
SeuraavaVaihde (  );
}
cc.AsetaKameranPaikka ( 40 , 0 );
cc.tila = 0;
cc2.kuvakulma = 3;
cc2.paalla = true;
StartCoroutine ( AvaaVaatevaihto (  ) );
kauppaIkkunaNappi.SetActive ( false );
tyoIkkunaNappi.SetActive ( false );
}
}
else {
if ( uusiPaikka == "Arpa" ){
cc.AsetaKameranPaikka ( 120 , 0 );
cc.tila = 0;
// Arpa and Pong switch cc2 off, unlike the other stations.
cc2.paalla = false;
kauppaIkkunaNappi.SetActive ( false );
tyoIkkunaNappi.SetActive ( false );
}
else {
if ( uusiPaikka == "Pong" ){
cc.AsetaKameranPaikka ( -120 , 0 );
cc.tila = 0;
cc2.paalla = false;
kauppaIkkunaNappi.SetActive ( false );
tyoIkkunaNappi.SetActive ( false );
}
}
}
}
}
}
}

/// <summary>
/// Only camera state 1 is affected, and each call adds to cc.maxY again rather than setting it.
/// </summary>
public virtual void  AsetaKameranRajat ( int nTila , float rajaLisays  ){
if ( nTila == 1 ){
cc.maxY = cc.maxY + rajaLisays;
}
}

/// <summary>
/// kameraLiikkunut is false from the start until the first frame in which the camera controller no
/// longer reports the camera as stationary.
/// </summary>
public virtual IEnumerator  AloitaLiikutaankoTarkistus (   ){
kameraLiikkunut = false;
cc.AloitaPaikallaanTarkistus (  );
while ( cc.OllaankoPaikallaan (  ) ){
yield return new WaitForSeconds ( 0 );
}
kameraLiikkunut = true;
}

public virtual void  MuutaKuvakulma ( bool oikealle  ){
// Until tutorial 50, turning is locked before step 6, and turning left is locked at the work
// station (X -40).
if ( tutorial < 50 ){
if ( tutorial < 6 ){
AvaaIkkuna ( "Complete the tutorial first!" );
return ;
}
if ( ( !(oikealle) ) && ( cc.HaeKameranPaikkaX (  ) == -40f ) ){
AvaaIkkuna ( "Complete the tutorial first!" );
return ;
}
}
if ( oikealle ){
cc2.LisaaKuvakulma (  );
}
else {
cc2.VahennaKuvakulma (  );
// A left turn is the awaited action at tutorial step 6.
if ( tutorial == 6 ){
SeuraavaVaihde (  );
}
}
}

/// <summary>
/// When the sign is idle it goes back if above Y 0.38 and rises otherwise; while it moves in
/// liikkuu1 it is sent back, and in liikkuu2 it is left alone. The floor view opens in every case.
/// </summary>
public virtual void  TyopaikkaExpandAnim (   ){
if ( ( ( ( expandKyltti.plTila != plTilat.liikkuu1 )) && ( expandKyltti.plTila != plTilat.liikkuu2 ) ) ){
if ( !(( ((float)(expandKyltti.HaePaikkaY (  ))) <= 0.38f )) ){
expandKyltti.Takaisin (  );
}
else {
expandKyltti.Kaynnista (  );
}
}
else {
if ( expandKyltti.plTila == plTilat.liikkuu1 ){
expandKyltti.Takaisin (  );
}
}
AvaaKerrosNakyma (  );
}

public virtual void  TyopaikkaExpandAnim ( bool ylos  ){
if ( ylos ){
expandKyltti.Kaynnista (  );
}
else {
expandKyltti.Takaisin (  );
}
}

/// <summary>
/// Tops the sign's extra time up to 5; for example aika 2 raises the sign and adds 3, while aika 5
/// or more changes nothing.
/// </summary>
public virtual void  TyopaikkaExpandAnimPidenna (   ){
var aika = ((float)(expandKyltti.HaeAikaLisays (  )));
if ( !(( ((float)(aika)) >= 5 )) ){
TyopaikkaExpandAnim ( true );
expandKyltti.PidennaAikaa ( ( 5 - ((float)(aika)) ) );
}
}

public virtual void  AvaaSubGUI1 ( bool avataan  ){
subGUI1.SetActive ( avataan );
}

/// <summary>
/// Marks the film as seen before it plays, spawns it at X -160, and after 2 seconds moves the main
/// camera to X -120, where Ikkuna holds windows back.
/// </summary>
public virtual IEnumerator  AloitaElokuva ( int nro  ){
elokuvaKaynnissa = true;
PlayerPrefs.SetInt ( ( ( "ElokuvaKayty" ) + ( nro ) ) , 1 );
var instance = Instantiate ( elokuva[nro].myPrefab , new Vector3 ( -160 , 0 , 0 ) , transform.rotation ) as GameObject;
yield return new WaitForSeconds ( 2 );
var localPosition = GameObject.Find ( "Main Camera" ).transform.position;
localPosition.x = -120;
GameObject.Find ( "Main Camera" ).transform.position = localPosition;
if ( GameObject.Find ( "Taskvalo" ) != null ){
((SpriteRenderer)(GameObject.Find ( "Taskvalo" ).GetComponent (typeof(SpriteRenderer)) )).enabled = false;
}
// For film 0 the mute state at the start is stored so LopetaElokuva restarts music only if it was
// not muted.
if ( ( ( nro == 0 ) && ( !(musicManager.OnkoMutella (  )) ) )){
oliMutellaAlussa = false;
musicManager.AsetaMusiikki ( 0 );
}
else {
if ( ( ( nro == 0 )) && ( musicManager.OnkoMutella (  ) ) ){
oliMutellaAlussa = true;
}
}
}

public virtual void  LopetaElokuva ( int nro  ){
elokuvaKaynnissa = false;
AvaaKauppa (  );
SiirraKamera ( "Home" );
if ( GameObject.Find ( "Taskvalo" ) != null ){
((SpriteRenderer)(GameObject.Find ( "Taskvalo" ).GetComponent (typeof(SpriteRenderer)) )).enabled = true;
}
LisaaExp ( elokuva[nro].palkintoExp );
if ( ( ( nro == 0 )) && ( !(oliMutellaAlussa) ) ){
musicManager.OdotaJaAloitaMusiikkiAlusta (  );
musicManager.AsetaMusiikki ( 1 );
}
AsetaAchievement ( 5 );
// Achievement 28 is sent only when every film index 0 to elokuva.Length - 1 has its seen key; the
// first missing key ends the loop.
int i = 0;
while ( i < elokuva.Length ){
{
if ( !(PlayerPrefs.HasKey ( ( ( "ElokuvaKayty" ) + ( i ) ) )) ){
return ;
}
if ( i == ( elokuva.Length - 1 ) ){
AsetaAchievement ( 28 );
}
}
++i;
};
}

/// <summary>
/// Each value goes to the board chosen by the SendMessage just before it, so the pairs must stay in
/// this order: 0 spent money, 1 Virtual Cards, 2 rooms, 3 best CPM, 4 coins thrown.
/// </summary>
public virtual void  LahetaLeaderboardille (   ){
SendMessage ( "AsetaNLeaderboard" , (object)0 );
SendMessage ( "AsetaLeaderboards" , rahaaKaytetty );
SendMessage ( "AsetaNLeaderboard" , 1 );
SendMessage ( "AsetaLeaderboards" , vcKaytetty );
SendMessage ( "AsetaNLeaderboard" , 2 );
SendMessage ( "AsetaLeaderboards" , ostetutHuoneet );
SendMessage ( "AsetaNLeaderboard" , 3 );
SendMessage ( "AsetaLeaderboards" , ennatysCPM );
SendMessage ( "AsetaNLeaderboard" , 4 );
SendMessage ( "AsetaLeaderboards" , kolikoitaHeitetty );
}

public virtual void  AvaaLeaderboardit (   ){
SendMessage ( "AvaaLeaderboards" );
}

public virtual void  AvaaAchievementit (   ){
SendMessage ( "NaytaAchievements" );
}

public virtual void  AsetaAchievement ( int nro  ){
SendMessage ( "Achievement" , nro );
}

public virtual void  AsetaYhdistetty ( bool uusiArvo  ){
yhdistetty = uusiArvo;
}

/// <summary>
/// Runs once: only when connected, after tutorial 50 and before the ACTarkistettu key exists; the
/// key is set at the end so later calls return early.
/// </summary>
public virtual void  TarkistaAchievementit (   ){
if ( !(yhdistetty) ){
return ;
}
if ( tutorial < 50 ){
return ;
}
if ( PlayerPrefs.HasKey ( "ACTarkistettu" ) ){
return ;
}
if ( ymparistolevel > 0 ){
AsetaAchievement ( 0 );
}
if ( ymparistolevel > 1 ){
AsetaAchievement ( 1 );
}
if ( ymparistolevel > 2 ){
AsetaAchievement ( 2 );
}
if ( elainlevel > 5 ){
AsetaAchievement ( 3 );
}
// Achievement 6 is sent on every run that gets past the checks, with no condition.
AsetaAchievement ( 6 );
if ( kolikoitaHeitetty >= 1000 ){
AsetaAchievement ( 7 );
}
if ( kolikoitaHeitetty >= 10000 ){
AsetaAchievement ( 8 );
}
if ( kolikoitaHeitetty >= 50000 ){
AsetaAchievement ( 9 );
}
if ( kolikoitaHeitetty >= 250000 ){
AsetaAchievement ( 10 );
}
if ( ostetutHuoneet >= 3 ){
AsetaAchievement ( 13 );
}
if ( ostetutHuoneet >= 8 ){
AsetaAchievement ( 14 );
}
if ( tc.kerrokset > 0 ){
AsetaAchievement ( 15 );
}
if ( tc.kerrokset > 2 ){
AsetaAchievement ( 16 );
}
if ( rahaaKaytetty >= 1000000 ){
AsetaAchievement ( 17 );
}
if ( rahaaKaytetty >= 20000000 ){
AsetaAchievement ( 18 );
}
if ( rahaaKaytetty >= 100000000 ){
AsetaAchievement ( 19 );
}
if ( vcKaytetty >= 25 ){
AsetaAchievement ( 20 );
}
if ( vcKaytetty >= 1000 ){
AsetaAchievement ( 21 );
}
if ( level >= 10 ){
AsetaAchievement ( 30 );
}
if ( level >= 25 ){
AsetaAchievement ( 31 );
}
if ( level >= 40 ){
AsetaAchievement ( 32 );
}
tc.TarkistaAchievementit (  );
PlayerPrefs.SetInt ( "ACTarkistettu" , 1 );
}

/// <summary>
/// One card per full 900 units plus one; for example 1800 gives 3 and 0 gives 1.
/// </summary>
public virtual int AikaSeteleiksi ( int aika  ){
var seteleita = aika / 900;
return seteleita + 1;
}

/// <summary>
/// The aika argument is unused; the result comes from the room's pay, for example 15000 / 6000 =
/// 2.5, truncated to 2, plus 1 gives 3.
/// </summary>
public virtual int AikaSeteleiksi2 ( int aika  ){
var huoneenSaatavaPalkka = tc.LaskeHuoneenSaatavaPalkka (  );
int amountWithFrequency = ((int)((huoneenSaatavaPalkka * 1f / 6000)));
return amountWithFrequency + 1;
}

/// <summary>
/// One card per full 240 units plus one; for example 600 gives 3.
/// </summary>
public virtual int AikaSeteleiksi3 ( int aika  ){
var seteleita = aika / 240;
return seteleita + 1;
}

public virtual int SetelitRahaksi ( int aika  ){
return 0;
}

/// <summary>
/// Seconds to local midnight; the second term uses 60 - Second, so 10:00:00 gives 13*3600 + 59*60 +
/// 60 = 50400 and 23:59:30 gives 30.
/// </summary>
public virtual int LaskeAikaSeuraavaanPaivaan (   ){
var h = 23 - System.DateTime.Now.Hour;
var mi = 59 - System.DateTime.Now.Minute;
var sek = 60 - System.DateTime.Now.Second;
return ( ( h * 3600 ) + ( mi * 60 ) ) + sek;
}

/// <summary>
/// vaihtoMaaratCoins and vaihtoMaaratVC are parallel tables, so nro must be valid in both.
/// </summary>
public virtual IEnumerator  Vaihtoraha ( int nro  ){
var vaihtoCoins = vaihtoMaaratCoins[nro];
var vaihtoVC = vaihtoMaaratVC[nro];
AvaaIkkunaYN ( "Change " + vaihtoVC + " Virtual Cards\nto " + MuotoileRaha ( vaihtoCoins ) + " coins?" );
while ( YNVastaus == 0 ){
yield return new WaitForSeconds ( 0 );
}
if ( YNVastaus == 1 )
{
yield break;
}
if ( setelit < vaihtoVC ){
StartCoroutine ( HankiLisaaVC ( vaihtoVC ) );
yield break;
}
else {
setelit = setelit - vaihtoVC;
slices = slices + vaihtoCoins;
vcKaytetty = vcKaytetty + vaihtoVC;
PaivitaTekstit (  );
TallennaOleelliset (  );
}
}

/// <summary>
/// Credits the bought cards, records that a purchase was made, turns ads off on the first purchase
/// when no AdFree key exists yet, and saves at once with PlayerPrefs.Save.
/// </summary>
public virtual void  OstaVC ( int nro  ){
LisaaSeteli ( ostettavatVC[nro] , Vector3.zero , 3 );
PlayerPrefs.SetInt ( "OnOstettu" , 1 );
if ( !(PlayerPrefs.HasKey ( "AdFree" )) ){
GameObject.Find ( "Mainokset" ).SendMessage ( "AsetaAdFree" );
}
TallennaTiedot (  );
PlayerPrefs.Save (  );
AvaaIkkuna ( "Thanks for your support!\n\nHere\'s\n" + ostettavatVC[nro] + " Virtual Cards!" );
}

/// <summary>
/// The SKU is read before the check, so nro 0 must still be a valid index even though only 1 and
/// above are sent.
/// </summary>
public virtual void  OstoPyynto ( int nro  ){
var tuote = tuoteSKUIOS[nro];
if ( nro >= 1 ){
SendMessage ( "OstaTavaraDM" , tuote );
}
}

public virtual IEnumerator  HankiLisaaVC ( int hinta  ){
AvaaIkkunaYN ( "You don\'t have\nenough Virtual Cards to do that.\n\nGet Virtual Cards?" );
while ( YNVastaus == 0 ){
yield return new WaitForSeconds ( 0 );
}
if ( YNVastaus == 1 )
{
yield break;
}
// Offers the pack that matches the missing price: up to 120 gives pack 2, up to 500 gives pack 3,
// and above that pack 4; for example 300 gives pack 3.
if ( hinta <= 120 ){
OstoPyynto ( 2 );
}
else {
if ( hinta <= 500 ){
OstoPyynto ( 3 );
}
else {
OstoPyynto ( 4 );
}
}
}

/// <summary>
/// From 100,000,000 up, whole millions with "m", for example 250,400,000 gives "250m"; below that,
/// digits grouped per the current culture, for example 1234567 gives "1,234,567" and 0 gives "0".
/// </summary>
public virtual string MuotoileRaha ( int rahamaara  ){
if ( rahamaara >= 100000000 ){
return ( ( ( string.Empty ) + ( ( rahamaara / 1000000 ) ) )) + "m";
}
else{
return ( ( string.Empty ) + ( rahamaara.ToString ( "#,###0" ) ));
}
}

public virtual string MuotoileRahaL ( long rahamaara  ){
if ( rahamaara >= 100000000 ){
return ( ( ( string.Empty ) + ( ( rahamaara / 1000000 ) ) )) + "m";
}
else{
return ( ( string.Empty ) + ( rahamaara.ToString ( "#,###0" ) ));
}
}

/// <summary>
/// Switches to millions already at 1,000,000 and divides as float, so 1,500,000 gives "1.5m"
/// (decimal mark per culture) and 2,000,000 gives "2m".
/// </summary>
public virtual string MuotoileRaha2 ( int rahamaara  ){
if ( ((float)(rahamaara)) >= 1000000 ){
return ( ( ( string.Empty ) + ( ( rahamaara / 1e+06f ) ) )) + "m";
}
else{
return ( ( string.Empty ) + ( rahamaara.ToString ( "#,###0" ) ));
}
}

public virtual void  SoitaAani ( int aaniNro  ){
musicManager.SoitaAani ( aaniNro );
}

public virtual void  AsetaMusiikki ( int paalla  ){
musicManager.AsetaMusiikki ( paalla );
}

public virtual void  AsetaSfx ( int paalla  ){
musicManager.AsetaSfx ( paalla );
}

public virtual void  AsetaNotification1 ( int paalla  ){
SendMessage ( "Notification1Paalle" , paalla );
}

public virtual void  AsetaNotification2 ( int paalla  ){
SendMessage ( "Notification2Paalle" , paalla );
}

/// <summary>
/// Help texts for indexes 0 to 9; any other index shows no window.
/// </summary>
public virtual void  InfoIkkuna ( int nro  ){
if ( nro == 0 ){
AvaaIkkuna ( "Multiplier-upgrade increases\nyour maximum multiplier,\nwhich affect every coin value\nyou throw" );
}
else {
if ( nro == 1 ){
AvaaIkkuna ( "Mighty Toss-upgrade\nincreases your chances\nto get Mighty Toss" );
}
else {
if ( nro == 2 ){
AvaaIkkuna ( "Coin|min-upgrades\nboost your passive income that\nyou receive\nwhen you\'re playing" );
}
else {
if ( nro == 3 ){
AvaaIkkuna ( "During the rush hour\nlots of people move\naround the streets\n\na Big chance to get\nsome nice loot" );
}
else {
if ( nro == 4 ){
AvaaIkkuna ( "During the Coin Cannon\nyou can shoot coins\nrapidly to the beggar\nby tapping and\nholding the screen" );
}
else {
if ( nro == 5 ){
AvaaIkkuna ( "During the Payday\nyour workers start\nto work harder\nwhich brings more\nprofit for you" );
}
else {
if ( nro == 6 ){
AvaaIkkuna ( "During the Xp-boost\nyour Workers get more\nexperience from assignments\nthan normally" );
}
else {
if ( nro == 7 ){
AvaaIkkuna ( "Blimp ride gives\na small amount of\nexperience to\nthe beggar" );
}
else {
if ( nro == 8 ){
AvaaIkkuna ( "Caribbean trip gives\na medium amount of\nexperience to\nthe beggar" );
}
else {
if ( nro == 9 ){
AvaaIkkuna ( "Space travel gives\na huge amount of\nexperience to\nthe beggar" );
}
}
}
}
}
}
}
}
}
}
}
}
