/*
 * Draws an editor-only marker for the object's transform, visible in the Scene view and never in a
 * built game. It draws three local axes as arrows: blue along forward, green along up and red
 * along right. It can draw a translucent sphere scaled by gizmoSize, and it always finishes with a
 * solid sphere in the chosen colour at the pivot. All sizes come from the public fields, so each
 * waypoint can be tuned in the Inspector.
 */
using UnityEngine;
 
[System.Serializable]
public class DrawWaypointGizmos : MonoBehaviour {
 
  public Color color = Color.red;
  /// <summary>
  /// Passed straight to Gizmos.DrawSphere, which takes it as the sphere's radius.
  /// </summary>
  public float diametre = 3f;
  public int gizmoSize = 10;
  public bool spherePoint = true;
  /// <summary>
  /// Private, so it is not shown in the Inspector; an alpha of 0.1 keeps the sphere nearly
  /// transparent.
  /// </summary>
  Color sphereColor = new Color(0,0,0,.1f);
  public float sphereScale = .1f;
 
  public virtual void  OnDrawGizmos (){
    // Makes a disabled component draw nothing.
    if (!enabled)
      return;
   
    if(spherePoint){
      Gizmos.color = sphereColor;
      // The radius scales with the arrows, so with the defaults it is 0.1 * 10 = 1 unit.
      Gizmos.DrawSphere(transform.position, sphereScale * gizmoSize);
    }
   
    Gizmos.color = Color.blue;
    // The arrow shaft is gizmoSize long, 10 units by default.
    Gizmos.DrawLine (transform.position, transform.position + transform.forward * gizmoSize * 1);
    // Each of the four head lines runs from the tip back to 80% of the shaft and 20% sideways,
    // along ±up and ±right. With gizmoSize 10 they end 8 units along and 2 units out.
    Gizmos.DrawLine (transform.position + transform.forward * gizmoSize * 1, transform.position + transform.forward * gizmoSize * 0.8f + transform.up * gizmoSize * 0.2f);
    Gizmos.DrawLine (transform.position + transform.forward * gizmoSize * 1, transform.position + transform.forward * gizmoSize * 0.8f + transform.up * gizmoSize * -0.2f);
    Gizmos.DrawLine (transform.position + transform.forward * gizmoSize * 1, transform.position + transform.forward * gizmoSize * 0.8f + transform.right * gizmoSize * 0.2f);
    Gizmos.DrawLine (transform.position + transform.forward * gizmoSize * 1, transform.position + transform.forward * gizmoSize * 0.8f + transform.right * gizmoSize * -0.2f);
   
    Gizmos.color = Color.green;
    Gizmos.DrawLine (transform.position, transform.position + transform.up * gizmoSize );
    Gizmos.DrawLine (transform.position + transform.up * gizmoSize * 1, transform.position + transform.up * gizmoSize * 0.8f + transform.forward * gizmoSize * 0.2f);
    Gizmos.DrawLine (transform.position + transform.up * gizmoSize * 1, transform.position + transform.up * gizmoSize * 0.8f + transform.forward * gizmoSize * -0.2f);
    Gizmos.DrawLine (transform.position + transform.up * gizmoSize * 1, transform.position + transform.up * gizmoSize * 0.8f + transform.right * gizmoSize * 0.2f);
    Gizmos.DrawLine (transform.position + transform.up * gizmoSize * 1, transform.position + transform.up * gizmoSize * 0.8f + transform.right * gizmoSize * -0.2f);
   
    Gizmos.color = Color.red;
    Gizmos.DrawLine (transform.position, transform.position + transform.right * gizmoSize );
    Gizmos.DrawLine (transform.position + transform.right * gizmoSize * 1, transform.position + transform.right * gizmoSize * 0.8f + transform.up * gizmoSize * 0.2f);
    Gizmos.DrawLine (transform.position + transform.right * gizmoSize * 1, transform.position + transform.right * gizmoSize * 0.8f + transform.up * gizmoSize * -0.2f);
    Gizmos.DrawLine (transform.position + transform.right * gizmoSize * 1, transform.position + transform.right * gizmoSize * 0.8f + transform.forward * gizmoSize * 0.2f);
    Gizmos.DrawLine (transform.position + transform.right * gizmoSize * 1, transform.position + transform.right * gizmoSize * 0.8f + transform.forward * gizmoSize * -0.2f);
   
    // draw centerpoint above all lines
    Gizmos.color = color;
    // Drawn last so the solid centre sphere covers the ends of the three shafts.
    Gizmos.DrawSphere(transform.position, diametre);
  }
} // end of class
