/*
 * Runs a spacebar-driven dialogue. Start waits 0.3 s, shows the first portrait, sets enable and
 * starts a 0.5 s on/off flash of the prompt. Update advances sentence on each space release and
 * picks the shared kalimat text and the alternating portrait. OnGUI draws the text and portrait
 * while enable is set, and the prompt while displayLabel is set. Reaching sentence 6 disables the
 * component, which stops its Update and OnGUI calls.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class Converstaion : MonoBehaviour
{
public bool displayLabel;

public bool enable;

public int sentence;

public string press;

public Texture2D textureToDisplay;

public Texture2D char1;

public Texture2D char2;

public GUISkin newSkin;

[System.NonSerialized]
public static string kalimat;

public Texture2D logoTexture;

public Converstaion()
{
sentence = 1;
}

public virtual IEnumerator FlashLabel()
{
while(true)
{
displayLabel = true;
yield return new WaitForSeconds(0.5f);
displayLabel = false;
yield return new WaitForSeconds(0.5f);
}
}

public virtual IEnumerator Start()
{
yield return new WaitForSeconds(0.3f);
textureToDisplay = char1;
enable = true;
// FlashLabel loops forever; it only toggles displayLabel, which OnGUI reads.
StartCoroutine(FlashLabel());
}

public virtual void Update()
{
if (enable) {
// GetKeyUp fires once per release, so holding space advances only one line.
if (Input.GetKeyUp("space")) {
sentence++;
}
if (sentence==1) {
kalimat = "  Snake:\n  Aku Sudah ada di sini dari tadi \n  Semua sudah tahu apa yang kulakukan";
}
if (sentence==2) {
kalimat = "  Rachel:\n  Tidak bisa kau temui yang ada di sini \n  Terlebih lagi jika itu memang maumu";
}
if (sentence==3) {
kalimat = "  Brook:\n  Ra sah kakehan cangkem \n  Apalagi nek pas ketemu wong ganteng \n  Aku wae ora meh ngomong ngunu kok";
}
if (sentence==4) {
kalimat = "  Unknown:\n  Sebagian dari kita sudah tahu itu semua \n  Aku juga sudah memaafkan mu";
}
if (sentence==5) {
kalimat = "  Deepthroat:\n  Hore Asik selesai juga\n  Dan juga aku juga ndak tau mwa hahahahahaha";
}
if (sentence==6) {
// Once disabled, no more Update or OnGUI calls happen, so the box, portrait and prompt all stop
// drawing.
enabled = false;
}
if (sentence==1) {
// Portraits alternate: odd sentences show char1 and even ones show char2.
textureToDisplay = char1;
}
if (sentence==2) {
textureToDisplay = char2;
}
if (sentence==3) {
textureToDisplay = char1;
}
if (sentence==4) {
textureToDisplay = char2;
}
if (sentence==5) {
textureToDisplay = char1;
}
}
}

public virtual void theConversationBox()
{
// The font scales with screen width; at 1160 pixels wide it is 20.
GUI.skin.box.fontSize = Screen.width/58;
GUI.skin.box.wordWrap = false;
GUI.skin.box.normal.textColor = Color.yellow;
GUI.skin.box.alignment = TextAnchor.UpperLeft;
// The box spans 1/1.35 of the screen width and starts w/2.6 left of centre; at w = 1300 it starts
// at x = 150.
GUI.Box(new Rect(Screen.width/2-Screen.width/2.6f,Screen.height/2+Screen.height/3,Screen.width/1.35f,Screen.height/8),kalimat);
}

public virtual void OnGUI()
{
if (enable) {
theConversationBox();
// Requires textureToDisplay to be set; Start sets the first before enable, and Update each line's.
GUI.Label(new Rect(Screen.width/2-Screen.width/2.18f,Screen.height/2+Screen.height/2.5f,Screen.width/2-Screen.width/2.18f,textureToDisplay.height/3),textureToDisplay);
}
if (displayLabel) {
GUI.skin.label.fontSize = Screen.width/58;
GUI.skin.label.wordWrap = false;
GUI.skin.label.normal.textColor = Color.red;
GUI.Label(new Rect(Screen.width/2+Screen.width/10,Screen.height/2+Screen.height/2.4f,Screen.width/1.5f,Screen.height/1.5f),"Press 'spacebar' to continue");
}
}

public virtual void Main()
{
}

}
