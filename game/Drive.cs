/*
 * Simulates a floating, motor-driven boat with forces on a Rigidbody. Start replaces any existing
 * Rigidbody with one built from the public fields. Each physics step, FixedUpdate adds buoyancy,
 * water drag, engine thrust and rudder torque, but only while OnTriggerStay has supplied a
 * FloatableWater trigger. waterSurface is cleared at the end of every step, so the boat stops
 * floating once it leaves the water. inputSteer and inputTorque are read here but set elsewhere.
 */
using System;
using System.Collections;
using UnityEngine;
 
[Serializable]
public class Drive : MonoBehaviour {
 
	public int mass=3000;
	public float engineForce=10000;
	public float engineForceSave=10000;
	public int rudder=40;
	
	public int propellerTurningAngle=20;
	
	public Vector3 drag=new Vector3 (6, 4, 0.2f);
	
	public float angularDrag=0.8f;
	public float cogY=-0.5f;
	public Vector3 size = new Vector3 (3, 3, 10);
	public int volume = 9000;
	bool queryUserInput=true;
	float rpmPitch;
	
	/// <summary>
	/// Set by OnTriggerStay and cleared at the end of each FixedUpdate. While it is null, no forces
	/// are applied.
	/// </summary>
	public FloatableWater waterSurface;
	public object waterLevel;
	
	public float inputSteer;
	public float inputTorque;
	
	//deffinition de la boat a l'aide de script plutot que d'editer manuellement
	
	public virtual void  Start (){
		//Destroy rigidbody (if one exist)
		if(GetComponent<Rigidbody>()){
			// Removes the old body at once, so the AddComponent below does not clash with one
			// still waiting to be destroyed.
			DestroyImmediate(GetComponent<Rigidbody>());
		}
		
		//ajout du rigidbody
		gameObject.AddComponent(typeof(Rigidbody));
		GetComponent<Rigidbody>().mass=mass;
		GetComponent<Rigidbody>().angularDrag=angularDrag;
		 
		// centerOfMass is a struct copy, so it is changed and then written back. Lowering y to
		// cogY makes the hull right itself.
		var centerOfMass = GetComponent<Rigidbody>().centerOfMass;
		centerOfMass.y=cogY;
		GetComponent<Rigidbody>().centerOfMass=centerOfMass;
		 
		GetComponent<Rigidbody>().interpolation=RigidbodyInterpolation.Interpolate;
		 
	}
	
	/// <summary>
	/// The top of the water collider's bounds is used as a flat water level. depthUnderWater is
	/// positive when the pivot is above it.
	/// </summary>
	public virtual void  FixedUpdate (){
		// Abort opn null WaterSurface
		if(waterSurface==null)
			return;
		
		// Define Water Level
		var waterLevel = waterSurface.transform.GetComponent<Collider>().bounds.max.y;
		// Depth Under Water
	 	var depthUnderWater = transform.position.y-waterLevel;
		
		// Goes from 0, when the pivot is at least half the hull height above the water, to 1, when
		// it is half the height below. With size.y = 3: pivot at the surface gives 1.5/3 = 0.5,
		// and 1.5 below gives 1.
		var immersion = Mathf.Clamp01((size.y * 0.5f - depthUnderWater)/size.y);
		
		// -- Compute Forces -- ///
		// overall bouyancy
		var buoyancyPos = transform.TransformPoint(-new Vector3(transform.right.y * size.x * 0.5f, 0, transform.forward.y * size.z * 0.5f));
		// The lift point is moved against the tilt, toward the lower end of the hull, so lifting
		// there levels the boat. The three sine terms from the water surface then sway the point
		// in x and z to rock it.
		buoyancyPos.x += waterSurface.waveXMotion1 * Mathf.Sin(waterSurface.waveFreq1 * Time.time) + waterSurface.waveXMotion2 * Mathf.Sin(waterSurface.waveFreq2 * Time.time) + waterSurface.waveXMotion3 * Mathf.Sin(waterSurface.waveFreq3 * Time.time);
		buoyancyPos.z += waterSurface.waveYMotion1 * Mathf.Sin(waterSurface.waveFreq1 * Time.time) + waterSurface.waveYMotion2 * Mathf.Sin(waterSurface.waveFreq2 * Time.time) + waterSurface.waveYMotion3 * Mathf.Sin(waterSurface.waveFreq3 * Time.time);
		// With Physics.gravity at (0, -9.81, 0), volume 9000 and full immersion, the push is about
		// 88,290 N upward.
		GetComponent<Rigidbody>().AddForceAtPosition(-volume * immersion * Physics.gravity, buoyancyPos);
		
		var localVelocity = transform.InverseTransformDirection(GetComponent<Rigidbody>().velocity);
		// Drag is set per local axis: 6 sideways, 4 vertical, 0.2 forward. The hull resists
		// sideways slip far more than forward motion.
		var drag = -Vector3.Scale(localVelocity,this.drag);
		
		var distanceToWater = Mathf.Abs(transform.forward.y) * size.z*0.5f+Mathf.Abs(transform.up.y) * size.y;
		
		// Multiplying by speed makes drag grow with speed squared. The factor runs from 1 out of
		// the water to waterDragFactor when fully under. It acts below the waterline, lower as
		// pitch and roll grow.
		GetComponent<Rigidbody>().AddForceAtPosition(transform.TransformDirection(drag) * GetComponent<Rigidbody>().velocity.magnitude * (1+(immersion*(waterSurface.waterDragFactor-1))),new Vector3(transform.position.x,waterLevel - distanceToWater, transform.position.z));
		// A second, larger drag term, applied at the centre of mass so it adds no torque.
		GetComponent<Rigidbody>().AddForce(transform.TransformDirection(drag) * 500);
		
		//a movement force adds forward & sideways to base rotation
		
		var engine = new Vector3(0, -size.y * 0.5f, -size.z * 0.5f);
		// The propeller point is the bottom of the stern, at local (0, -size.y/2, -size.z/2).
		var enginePos = transform.TransformPoint(engine);
		float movementForce;
		// Thrust only acts while the propeller is below the water level.
		if(enginePos.y<waterLevel){
			// The angle is in radians. With inputSteer 1 and propellerTurningAngle 20 it is 20 *
			// 0.3 = 6°, about 0.105 rad.
			movementForce =inputSteer*propellerTurningAngle*Mathf.Deg2Rad*0.3f;
			// Swings the thrust from forward toward -right by that angle.
			var localAheadForce = transform.forward*Mathf.Cos(movementForce) - transform.right*Mathf.Sin(movementForce);
			GetComponent<Rigidbody>().AddForceAtPosition(localAheadForce * engineForce * inputTorque, enginePos);
		}
		
		// Calculate Rudder
		var RudderAngle = Vector3.Dot(GetComponent<Rigidbody>().velocity, transform.forward);
		// Torque grows with forward speed squared. Squaring loses the sign, so reversing turns the
		// same way. At 5 m/s with rudder 40 and steer 1 it is 25 * 40 = 1000.
		GetComponent<Rigidbody>().AddTorque(transform.up * RudderAngle * RudderAngle * rudder * inputSteer);
		
		// Acoustique indicator of the thrust
		if(GetComponent<AudioSource>()) {
			GetComponent<AudioSource>().volume = 0.3f + Mathf.Abs(inputTorque);
			// Pitch follows throttle slowly, at 0.4 per second, while volume jumps straight to it.
			rpmPitch = Mathf.Lerp(rpmPitch, Mathf.Abs(inputTorque),Time.deltaTime*0.4f);
			GetComponent<AudioSource>().pitch =0.3f+0.7f*rpmPitch;
		}
		
		// Reset waterlevel indicator
		waterSurface=null;
	}
	
	/// <summary>
	/// Called every physics step while inside a trigger. This is what keeps waterSurface set for
	/// the next FixedUpdate.
	/// </summary>
	public virtual void  OnTriggerStay ( Collider coll  ){
		if(coll.GetComponent<FloatableWater>()!=null)
			waterSurface = (FloatableWater) coll.GetComponent(typeof(FloatableWater));
	}
	
	/// <summary>
	/// Runs as a coroutine: it spawns the effect, waits three seconds, then destroys it.
	/// </summary>
	public virtual IEnumerator  OnCollisionEnter ( Collision collision  ){
		
		// Only the first contact is used for the effect's position and rotation.
		var contact = collision.contacts[0];
		var rot = Quaternion.FromToRotation(Vector3.up, contact.normal);
		var pos = contact.point;
		
		// Loads the prefab named "Impact" from a Resources folder, with its up axis along the
		// surface normal.
		var Impact = Instantiate(Resources.Load("Impact"),pos,rot);
		yield return new WaitForSeconds(3);
        Destroy(Impact);
	}
}
