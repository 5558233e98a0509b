/*
 * Level-select menu with a graphics quality picker. Start reads the saved quality and the unlock
 * flag of each of the 27 levels from PlayerPrefs, swaps the textures of locked levels for the lock
 * texture, and sizes the buttons from the screen height. OnGUI draws quality arrows and a label,
 * page arrows, and a 3×3 grid of nine level buttons for the current page; a level button loads its
 * scene only when that level is unlocked. OnDestroy saves the chosen quality and applies it if it
 * changed. Unlock flags live under keys "lvl" plus the level number, which OnFinish sets for the
 * next level.
 */
using UnityEngine;

/// <summary>
/// Start and OnGUI also run outside play mode, so the menu layout is visible in the editor.
/// </summary>
[ExecuteInEditMode]
public class MenuGUI : MonoBehaviour {
	
	private GoogleMobileAds.Api.InterstitialAd interstitial;
	private float screenW, screenH; 
	/// <summary>
	/// Index into QualitySettings.names, cycled through 0 to 3 by the arrows, so at least four
	/// quality levels must be defined.
	/// </summary>
	private int pageQuality = 1;
	
	public float posX;
	public float posY;
	public GUIStyle skin;
	public float width, height;
	public Texture lvl1, lvl2, lvl3, lvl4, lvl5, lvl6, lvl7, lvl8, lvl9, lvl10, lvl11, lvl12, lvl13, lvl14, lvl15, lvl16, lvl17, lvl18, lvl19,  lvl20, lvl21, lvl22, lvl23, lvl24, lvl25, lvl26, lvl27;
	
	/// <summary>
	/// Entry k holds the flag of level k+1: 1 unlocked, 0 locked.
	/// </summary>
	private int [] _lock = new int[27];
	/// <summary>
	/// Column i and row j of the next level button. Each page sets both back to 0 after its last
	/// button. The loop in Start declares its own j and leaves this one alone.
	/// </summary>
	private int i, j, page;
	private float buttonWidth, buttonHeight;
	
	public Texture pageLeft, pageRight;
	
	
	public Texture pageLeftQuality, pageRightQuality;
	public float posXQuality, posYQuality, widthQuality, heightQuality;
	public GUIStyle skinQuality;
	
	public Texture textureLock;
	
	/// <summary>
	/// Quality index read in Start; OnDestroy compares against it so the level is applied only when
	/// changed.
	/// </summary>
	private int qualityStart;
	private string Quality;
	
	/// <summary>
	/// Level 1 returns 1 whatever is stored. Any other index reads "lvl"+index, e.g. 5 reads
	/// "lvl5", and gives 0 when the key is absent.
	/// </summary>
	public int getLockLevels(int index){
		
		if(index == 1) { // первый уровень всегда разблокирован
			return 1;
		}
		return PlayerPrefs.GetInt("lvl"+index.ToString(), 0);
		
	}
	
	/// <summary>
	/// Writes the same key getLockLevels reads; setLockLevels(4, 1) stores 1 under "lvl4", and
	/// level 4 shows as unlocked the next time Start runs.
	/// </summary>
	public void setLockLevels(int index, int value){
		
		PlayerPrefs.SetInt("lvl"+index.ToString(), value);
		
	}
	
	// Use this for initialization
	void Start () {

		// A saved choice wins; on first run the current quality level is the default.
		pageQuality = PlayerPrefs.GetInt("Quality", QualitySettings.GetQualityLevel() );
		qualityStart = pageQuality;
		
		if(Quality == "Good") pageQuality = 1;
		if(Quality == "Fantastic") pageQuality = 2;
		if(Quality == "Fastest") pageQuality = 0;

		screenH = Screen.height;
		screenW = Screen.width;
		
		// Array index j maps to level j+1, so _lock[0] is level 1 and is always 1.
		for (int j = 0; j < _lock.Length; j++)
		{
			 _lock[j] = getLockLevels(j+1);
		}
		
		// Only in play: in the editor this would overwrite the textures saved with the scene.
		if(Application.isPlaying){
		// Each locked level's texture becomes the lock texture; unlocked levels keep their
		// inspector texture. Level 1 is never replaced.
		if(_lock[0] == 0) lvl1 = textureLock;
		if(_lock[1] == 0) lvl2 = textureLock;
		if(_lock[2] == 0) lvl3 = textureLock;
		if(_lock[3] == 0) lvl4 = textureLock;
		if(_lock[4] == 0) lvl5 = textureLock;
		if(_lock[5] == 0) lvl6 = textureLock;
		if(_lock[6] == 0) lvl7 = textureLock;
		if(_lock[7] == 0) lvl8 = textureLock;
		if(_lock[8] == 0) lvl9 = textureLock;
		if(_lock[9] == 0) lvl10 = textureLock;
		if(_lock[10] == 0) lvl11 = textureLock;
		if(_lock[11] == 0) lvl12 = textureLock;
		if(_lock[12] == 0) lvl13 = textureLock;
		if(_lock[13] == 0) lvl14 = textureLock;
		if(_lock[14] == 0) lvl15 = textureLock;
		if(_lock[15] == 0) lvl16 = textureLock;
		if(_lock[16] == 0) lvl17 = textureLock;
		if(_lock[17] == 0) lvl18 = textureLock;
		if(_lock[18] == 0) lvl19 = textureLock;
		if(_lock[19] == 0) lvl20 = textureLock;
		if(_lock[20] == 0) lvl21 = textureLock;
		if(_lock[21] == 0) lvl22 = textureLock;
		if(_lock[22] == 0) lvl23 = textureLock;
		if(_lock[23] == 0) lvl24 = textureLock;
		if(_lock[24] == 0) lvl25 = textureLock;
		if(_lock[25] == 0) lvl26 = textureLock;
		if(_lock[26] == 0) lvl27 = textureLock;
		}
		
		
		// Both sides come from the screen height, so buttons are square: screenH 720 with height 6
		// gives 120×120.
		buttonWidth =  screenH/height;
		buttonHeight =  screenH/height;
	}
	
	// Update is called once per frame
	void Update () {
		
		
	}
	
	void OnDestroy(){
		
		Debug.Log("DESTROY");
		
		// Leaving the menu through LoadLevel destroys this object, which saves the choice made
		// here.
		PlayerPrefs.SetInt("Quality", pageQuality);
		if(qualityStart != pageQuality) QualitySettings.SetQualityLevel(pageQuality);
		
	}
	
	void OnGUI(){
		
		// Arrow one third the label's width, ending 10 pixels left of it: screenW 1280,
		// posXQuality 2, widthQuality 4 give label x 640, width 320, arrow width about 106.7 at x
		// about 523.3.
		if( GUI.Button(new Rect(screenW/posXQuality-10-screenW/widthQuality/3,  screenH/posYQuality, screenW/widthQuality/3, screenH/heightQuality), pageLeftQuality) )
		{
			pageQuality -= 1;
			// Wraps from the first quality index to the last.
			if(pageQuality < 0) pageQuality = 3;
		}
		
		// Starts 10 pixels past the label's right edge.
		if( GUI.Button(new Rect(screenW/posXQuality + 10 + screenW/widthQuality, screenH/posYQuality, screenW/widthQuality/3, screenH/heightQuality), pageRightQuality) )
		{						
			pageQuality += 1;
			if(pageQuality > 3) pageQuality = 0;
		}	
		
		// Drawn as buttons in the quality style with the click ignored, so they act as labels: the
		// heading sits 10 pixels above the value box.
		GUI.Button(new Rect(screenW/posXQuality, screenH/posYQuality-screenH/heightQuality - 10, screenW/widthQuality, screenH/heightQuality), "QUALITY:", skinQuality);
		// Shows the name of the currently selected, not yet applied, quality level.
		GUI.Button(new Rect(screenW/posXQuality, screenH/posYQuality, screenW/widthQuality, screenH/heightQuality), QualitySettings.names[pageQuality], skinQuality);
		
		// Arrows sit at row 1's height, level with the middle row of the grid. This one is half a
		// button wide, half a column pitch plus 10 pixels left of column 0.
		if( GUI.Button(new Rect(screenW/posX + (screenW/width)*0 -10 - screenW/width/2, screenH/posY + (screenW*1)/width + 10, buttonWidth/2, buttonHeight), pageLeft) )
		{
			page-=1;
			// Page arrows wrap between 0 and 2 in both directions.
			if(page < 0) page = 2;
		}
		
		// Placed past the third column's right edge at grid x plus three column pitches plus 30.
		if( GUI.Button(new Rect(screenW/posX + (screenW/width)*2 + 30 + screenW/width, screenH/posY + (screenW*1)/width + 10, buttonWidth/2, buttonHeight), pageRight) )
		{			
			page+=1;
			if(page > 2) page = 0;
		}	
		
		// Page 0 holds levels 1–9, page 1 levels 10–18, page 2 levels 19–27.
		if(page == 0){
		// Button position is x = screenW/posX + i*(screenW/width + 10), y = screenH/posY +
		// j*(screenW/width + 10); with screenW 1280 and width 8 the pitch is 170, so i = 2 sits
		// 340 pixels right of the grid origin.
		if( GUI.Button(new Rect(screenW/posX + (screenW/width)*i + 10*i, screenH/posY + (screenW*j)/width + 10*j, buttonWidth, buttonHeight), lvl1) )
		{
			// A click on a locked level does nothing.
			if(_lock[0] == 1){
				// The scene's build index equals the level number.
				Application.LoadLevel(1);
			}
		}
		i++;
		if( GUI.Button(new Rect(screenW/posX + (screenW/width)*i + 10*i, screenH/posY + (screenW*j)/width + 10*j, buttonWidth, buttonHeight), lvl2) )
		{
			if(_lock[1] == 1){
				Application.LoadLevel(2);
			}
		}
		i++;
		if( GUI.Button(new Rect(screenW/posX + (screenW/width)*i + 10*i, screenH/posY + (screenW*j)/width + 10*j, buttonWidth, buttonHeight), lvl3) )
		{	
			if(_lock[2] == 1){
				Application.LoadLevel(3);
			}	
		}		
		// Third button done; move to the first column of the next row.
		j++; i = 0;
		if( GUI.Button(new Rect(screenW/posX + (screenW/width)*i + 10*i, screenH/posY + (screenW*j)/width + 10*j, buttonWidth, buttonHeight), lvl4) )
		{	
			if(_lock[3] == 1){
				Application.LoadLevel(4);
			}	
		}
		i++;
		if( GUI.Button(new Rect(screenW/posX + (screenW/width)*i + 10*i, screenH/posY + (screenW*j)/width + 10*j, buttonWidth, buttonHeight), lvl5) )
		{
			if(_lock[4] == 1){
				Application.LoadLevel(5);
			}
		}
		i++;
		if( GUI.Button(new Rect(screenW/posX + (screenW/width)*i + 10*i, screenH/posY + (screenW*j)/width + 10*j, buttonWidth, buttonHeight), lvl6) )
		{	
			if(_lock[5] == 1){
				Application.LoadLevel(6);
			}	
		}
		j++; i = 0;
		if( GUI.Button(new Rect(screenW/posX + (screenW/width)*i + 10*i, screenH/posY + (screenW*j)/width + 10*j, buttonWidth, buttonHeight), lvl7) )
		{
			if(_lock[6] == 1){
				Application.LoadLevel(7);
			}
		}
		i++;
		if( GUI.Button(new Rect(screenW/posX + (screenW/width)*i + 10*i, screenH/posY + (screenW*j)/width + 10*j, buttonWidth, buttonHeight), lvl8) )
		{	
			if(_lock[7] == 1){
				Application.LoadLevel(8);
			}	
		}
		i++;
		if( GUI.Button(new Rect(screenW/posX + (screenW/width)*i + 10*i, screenH/posY + (screenW*j)/width + 10*j, buttonWidth, buttonHeight), lvl9) )
		{	
			if(_lock[8] == 1){
				Application.LoadLevel(9);
			}	
		}
		// OnGUI runs several times per frame, once per GUI event, so the grid must start at the
		// top-left on every call.
		i = 0; j = 0;
		
		}
		// Same layout and unlock check, offset by nine levels.
		if(page == 1){
		
		if( GUI.Button(new Rect(screenW/posX + (screenW/width)*i + 10*i, screenH/posY + (screenW*j)/width + 10*j, buttonWidth, buttonHeight), lvl10) )
		{	
			if(_lock[9] == 1){
				Application.LoadLevel(10);
			}	
		}
		i++;
		if( GUI.Button(new Rect(screenW/posX + (screenW/width)*i + 10*i, screenH/posY + (screenW*j)/width + 10*j, buttonWidth, buttonHeight), lvl11) )
		{	
			if(_lock[10] == 1){
				Application.LoadLevel(11);
			}	
		}
		i++;
		if( GUI.Button(new Rect(screenW/posX + (screenW/width)*i + 10*i, screenH/posY + (screenW*j)/width + 10*j, buttonWidth, buttonHeight), lvl12) )
		{	
			if(_lock[11] == 1){
				Application.LoadLevel(12);
			}
		}
		j++; i = 0;
		if( GUI.Button(new Rect(screenW/posX + (screenW/width)*i + 10*i, screenH/posY + (screenW*j)/width + 10*j, buttonWidth, buttonHeight), lvl13) )
		{
			if(_lock[12] == 1){
				Application.LoadLevel(13);
			}
		}
		i++;
		if( GUI.Button(new Rect(screenW/posX + (screenW/width)*i + 10*i, screenH/posY + (screenW*j)/width + 10*j, buttonWidth, buttonHeight), lvl14) )
		{	
			if(_lock[13] == 1){
				Application.LoadLevel(14);
			}	
		}
		i++;
		if( GUI.Button(new Rect(screenW/posX + (screenW/width)*i + 10*i, screenH/posY + (screenW*j)/width + 10*j, buttonWidth, buttonHeight), lvl15) )
		{	
			if(_lock[14] == 1){
				Application.LoadLevel(15);
			}
		}
		j++; i = 0;
		if( GUI.Button(new Rect(screenW/posX + (screenW/width)*i + 10*i, screenH/posY + (screenW*j)/width + 10*j, buttonWidth, buttonHeight), lvl16) )
		{
			if(_lock[15] == 1){
				Application.LoadLevel(16);
			}
		}
		i++;
		if( GUI.Button(new Rect(screenW/posX + (screenW/width)*i + 10*i, screenH/posY + (screenW*j)/width + 10*j, buttonWidth, buttonHeight), lvl17) )
		{
			if(_lock[16] == 1){
				Application.LoadLevel(17);
			}
		}
		i++;
		if( GUI.Button(new Rect(screenW/posX + (screenW/width)*i + 10*i, screenH/posY + (screenW*j)/width + 10*j, buttonWidth, buttonHeight), lvl18) )
		{
			if(_lock[17] == 1){
				Application.LoadLevel(18);
			}
		}
		// Reset for the next OnGUI call.
		i = 0; j = 0;
		
		}
				// Last page, ending at level 27 and _lock[26].
				if(page == 2){
		
		if( GUI.Button(new Rect(screenW/posX + (screenW/width)*i + 10*i, screenH/posY + (screenW*j)/width + 10*j, buttonWidth, buttonHeight), lvl19) )
		{
			if(_lock[18] == 1){
				Application.LoadLevel(19);
			}

		}
		i++;
		if( GUI.Button(new Rect(screenW/posX + (screenW/width)*i + 10*i, screenH/posY + (screenW*j)/width + 10*j, buttonWidth, buttonHeight), lvl20) )
		{
			if(_lock[19] == 1){
				Application.LoadLevel(20);
			}

		}
		i++;
		if( GUI.Button(new Rect(screenW/posX + (screenW/width)*i + 10*i, screenH/posY + (screenW*j)/width + 10*j, buttonWidth, buttonHeight), lvl21) )
		{
			if(_lock[20] == 1){
				Application.LoadLevel(21);
			}

		}
		j++; i = 0;
		if( GUI.Button(new Rect(screenW/posX + (screenW/width)*i + 10*i, screenH/posY + (screenW*j)/width + 10*j, buttonWidth, buttonHeight), lvl22) )
		{
			if(_lock[21] == 1){
				Application.LoadLevel(22);
			}
		}
		i++;
		if( GUI.Button(new Rect(screenW/posX + (screenW/width)*i + 10*i, screenH/posY + (screenW*j)/width + 10*j, buttonWidth, buttonHeight), lvl23) )
		{
			if(_lock[22] == 1){
				Application.LoadLevel(23);
			}
		}
		i++;
		if( GUI.Button(new Rect(screenW/posX + (screenW/width)*i + 10*i, screenH/posY + (screenW*j)/width + 10*j, buttonWidth, buttonHeight), lvl24) )
		{
			if(_lock[23] == 1){
				Application.LoadLevel(24);
			}
		}
		j++; i = 0;
		if( GUI.Button(new Rect(screenW/posX + (screenW/width)*i + 10*i, screenH/posY + (screenW*j)/width + 10*j, buttonWidth, buttonHeight), lvl25) )
		{
			if(_lock[24] == 1){
				Application.LoadLevel(25);
			}
		}
		i++;
		if( GUI.Button(new Rect(screenW/posX + (screenW/width)*i + 10*i, screenH/posY + (screenW*j)/width + 10*j, buttonWidth, buttonHeight), lvl26) )
		{
			if(_lock[25] == 1){
				Application.LoadLevel(26);
			}
		}
		i++;
		if( GUI.Button(new Rect(screenW/posX + (screenW/width)*i + 10*i, screenH/posY + (screenW*j)/width + 10*j, buttonWidth, buttonHeight), lvl27) )
		{
			if(_lock[26] == 1){
				Application.LoadLevel(27);
			}
		}
		// Reset for the next OnGUI call.
		i = 0; j = 0;
		
		}
	}
}
