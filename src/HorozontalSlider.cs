/*
 * Lets the player drag a slider knob for music, effects or calibration. The knob moves between
 * leftTexture and rightTexture in GUITexture screen-fraction coordinates. Start restores the saved
 * x for this slider type and computes slidervalue. Update starts a drag when the knob is pressed
 * and makes it follow the mouse, held between the two ends. On release it saves x, and for the
 * audio types it also saves slidervalue and calls AudioManager.SetSond. The static instance points
 * to whichever slider ran Awake last.
 */
using UnityEngine;

public class HorozontalSlider : MonoBehaviour {
    public enum SliderType
    {
        music,
        sfx,
       CaliBeration
    }
    public HorozontalSlider.SliderType sliderType;
    private bool toucActive;
   
    public GUITexture rightTexture;
    public GUITexture leftTexture;
    private Vector3 pos;
    public static HorozontalSlider instance;
   
    public float slidervalue;
    private float slideLenth;
    private float currentSlideLenth;
    public float xcmpTransformPos;

    private void Awake()
    {
        HorozontalSlider.instance = this;
    }

    private void Start()
    {
    
        switch (this.sliderType)
        {
            case HorozontalSlider.SliderType.music:
                Vector3 position = base.transform.position;
                // With no saved position the knob keeps its place on the track.
                this.xcmpTransformPos = PlayerPrefs.GetFloat("music", position.x);
                if (this.xcmpTransformPos != position.x)
                    position.x = this.xcmpTransformPos;
                base.transform.position = position;
                break;
            case HorozontalSlider.SliderType.sfx:
                Vector3 sfxPosition = base.transform.position;
                this.xcmpTransformPos = PlayerPrefs.GetFloat("sfxvalue", sfxPosition.x);
                if (this.xcmpTransformPos != sfxPosition.x)
                    sfxPosition.x = this.xcmpTransformPos;
                base.transform.position = sfxPosition;
                break;
            case HorozontalSlider.SliderType.CaliBeration:
                Vector3 calibrationPosition = base.transform.position;
                this.xcmpTransformPos = PlayerPrefs.GetFloat("CaliberationValue", calibrationPosition.x);
                if (this.xcmpTransformPos != calibrationPosition.x)
                {
                    Debug.Log("CaliBeration");
                    calibrationPosition.x = this.xcmpTransformPos;
                }
                base.transform.position = calibrationPosition;
                break;
        }
        this.pos = base.transform.position;
        // Distances are full 3D magnitudes, so any y or z offset between the objects counts.
        // Example: left 0.3, right 0.7 and knob 0.4 on one line give 0.1 / 0.4 = 0.25.
        this.slideLenth = (this.rightTexture.transform.position - this.leftTexture.transform.position).magnitude;
        this.currentSlideLenth = (base.transform.position - this.leftTexture.transform.position).magnitude;
        this.slidervalue = this.currentSlideLenth / this.slideLenth;
    }

    private void Update()
    {
        // HitTest is checked only on the press frame; later frames rely on toucActive.
        if (Input.GetMouseButtonDown(0) && base.guiTexture.HitTest(Input.mousePosition, Camera.main))
            this.toucActive = true;
        // Every slider saves on any mouse release, even when it was not being dragged.
        if (Input.GetMouseButtonUp(0))
        {
            this.toucActive = false;
            switch (this.sliderType)
            {
                case HorozontalSlider.SliderType.music:
                    // Two keys: the raw knob x restores the position in Start, and the 0..1 value
                    // is the audio level. Calibration saves only x.
                    PlayerPrefs.SetFloat("music", this.xcmpTransformPos);
                    PlayerPrefs.SetFloat("MUSICVALUE", this.slidervalue);
                    AudioManager.instance.SetSond();
                    break;
                case HorozontalSlider.SliderType.sfx:
                    PlayerPrefs.SetFloat("sfxvalue", this.xcmpTransformPos);
                    PlayerPrefs.SetFloat("SFXVALUE", this.slidervalue);
                    AudioManager.instance.SetSond();
                    break;
                case HorozontalSlider.SliderType.CaliBeration:
                    PlayerPrefs.SetFloat("CaliberationValue", this.xcmpTransformPos);
                    break;
            }
        }
        // Dragging continues only while the knob's stored x lies between the two end textures.
        if (!this.toucActive || !Input.GetMouseButton(0) || (this.pos.x < this.leftTexture.transform.position.x || this.pos.x > this.rightTexture.transform.position.x))
            return;
        // Pixels become a screen fraction: mouse x 480 on a 960-pixel-wide screen gives 0.5.
        this.pos.x = Input.mousePosition.x / Screen.width;
		if (this.pos.x >= this.rightTexture.transform.position.x)
            this.pos.x = this.rightTexture.transform.position.x;
        if (this.pos.x <= this.leftTexture.transform.position.x)
            this.pos.x = this.leftTexture.transform.position.x;
        base.transform.position = this.pos;
        this.xcmpTransformPos = base.transform.position.x;
        // Copies the dragged position into the MenuItemExitAnim on this object, which must be
        // present for this line to run.
        base.transform.GetComponent<MenuItemExitAnim>()._EndPos = this.pos;
        this.currentSlideLenth = (base.transform.position - this.leftTexture.transform.position).magnitude;
        this.slidervalue = this.currentSlideLenth / this.slideLenth;
    }
}
