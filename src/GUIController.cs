/*
 * Holds inspector-set positions, sizes, GUI styles, values and textures for up, left, right, stop
 * and start buttons, and exposes the component through a static Instance. Its Start, OnGUI and
 * Update have empty bodies, so it draws nothing and reads no input itself.
 */
using UnityEngine;

/// <summary>
/// Awake also runs outside play mode, so Instance is set in the editor too.
/// </summary>
[ExecuteInEditMode]
public class GUIController : MonoBehaviour {

	private float screenW, screenH; 
	
	public float posXStop, posYStop;
	public float posXStart, posYStart;
	
	public float widthStop;
	
	public float posXUp;
	public float posYUp;
	
	public float posXLeft;
	public float posYLeft;
	
	public float posXRight;
	public float posYRight;
	
	// Размеры кнопок
	public float width, height;

	public GUIStyle skinUp;
	public GUIStyle skinLeft;
	public GUIStyle skinRight;
	public GUIStyle skinStop;
	public GUIStyle skinStart;
	
	private Touch[] Touches;
	
	public float buttonUp;
	public float buttonLeft;
	public float buttonRight;
	public float buttonStop;
	public float buttonStart;
	
	// Кнопки
	private Rect rectUp;
	private Rect rectLeft;
	private Rect rectRight;
	private Rect rectStart;
	private Rect rectStop;
	
	private Vector2 vec;
	
	public Texture textureUp;
	public Texture textureLeft;
	public Texture textureRight;
	public Texture textureStart;
	public Texture textureStop;
	
	public static GUIController Instance { get; set; }
	
	/// <summary>
	/// Setting Instance in Awake makes it readable from any other component's Start; if several of
	/// these exist, the last one to wake is the one kept.
	/// </summary>
	public void Awake() {
    	Instance = this;
	}

	// Use this for initialization
	void Start () {
		
	}
	
	
	void OnGUI(){
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
