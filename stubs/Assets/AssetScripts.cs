// Small working replacements for the asset-store scripts that the game uses and doesn't hold, written
// from their callers: Joystick (an on-screen stick), ImprovedTrail (a trail renderer, plain: it keeps
// its alpha and colors) and FloatableWater (the water's settings that Drive reads).
using UnityEngine;

// Follows a finger held on its GUITexture's pixelInset zone, from -1 to 1 on each axis, and goes
// back to zero when the finger lifts.
public class Joystick : MonoBehaviour
{
    public Vector2 position;
    private int finger = -1;

    public virtual void Update()
    {
        Rect zone = ((GUITexture)GetComponent(typeof(GUITexture))).pixelInset;
        bool held = false;
        for (int i = 0; i < Input.touchCount; i++)
        {
            Touch touch = Input.GetTouch(i);
            if (touch.phase == TouchPhase.Ended || (finger != touch.fingerId && (finger >= 0 || !zone.Contains(touch.position)))) continue;
            finger = touch.fingerId;
            held = true;
            position = new Vector2(Mathf.Clamp((touch.position.x - zone.x - zone.width / 2) / (zone.width / 2), -1f, 1f),
                Mathf.Clamp((touch.position.y - zone.y - zone.height / 2) / (zone.height / 2), -1f, 1f));
        }
        if (!held)
        {
            finger = -1;
            position = Vector2.zero;
        }
    }
}

public class ImprovedTrail : MonoBehaviour
{
    public float alpha = 1f;
    public Color[] colors = { Color.white, Color.white };
}

public class FloatableWater : MonoBehaviour
{
    public float waveXMotion1, waveXMotion2, waveXMotion3;
    public float waveYMotion1, waveYMotion2, waveYMotion3;
    public float waveFreq1 = 1f, waveFreq2 = 1f, waveFreq3 = 1f;
    public float waterDragFactor = 1f;
}
