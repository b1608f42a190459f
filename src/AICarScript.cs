/*
 * Drives a car around a loop of waypoints without player input. Start sets the rigidbody's center
 * of mass and collects the waypoints under pathGroup. Each frame, Update steers the front wheels
 * toward the current waypoint. When isControll is set, Move also sets rear-wheel torque from the
 * measured speed. GetSteer advances currentPathObj once the car is within distFromPath and wraps
 * back to zero, and ApplyBrakes halts the car at index zero or on a trigger tagged Finish.
 */
using UnityEngine;

[System.Serializable]
[UnityEngine.AddComponentMenu("CarPhys/AIScripts/AICarScript")]
public class AICarScript : MonoBehaviour
{
    public Vector3 centerOfMass;

    /// <summary>
    /// Filled by GetPath and indexed by currentPathObj in GetSteer, so it must hold at least one
    /// waypoint before steering runs.
    /// </summary>
    public UnityScript.Lang.Array path;
    public Transform pathGroup;
    public float maxSteer = 15.0F;

    public WheelCollider wheelFL;
    public WheelCollider wheelFR;
    public WheelCollider wheelRL;
    public WheelCollider wheelRR;

    public int currentPathObj;
    public float distFromPath = 20;
    public float maxTorque = 50;

    public float currentSpeed;
    public float topSpeed = 150;
    public float decellarationSpeed = 10;

    public bool isBreaking;

    public bool inSector; //ลากสปีควบคุมความเร็วรถ มั้ยยย
    
    public bool isControll = false;

    public int[] gearRatio;

    public float SensorLenght = 5; //ระยะยาวของเซ็นเซอร์
    public float frontSensorPoint = 2.4F; //ความสูงของเซ็นเซอร์ติดตรงไหน
    public float frontSensorSideDist = 0.8F; //ระยะห่างของเซ็นเซอร์ด้านข้าง
    public float frontSensorAngle = 30; //มุมยิงของเซ็นเซอร์ เอาไว้หลบ
    public float SideSensorLenght = 5; //ระยะยาวของเซ็นเซอร์
    public int flag = 0;
    public bool reversing = false;
    public float reverseCounter = 0.0F;
    public float waitForReverse = 2.0F;
    public float reSpawnCounter = 0.0F;
    public float reSpawnWait = 3.0F;
    public bool IncreseSpeed = false;

    public WheelFrictionCurve FR_Friction;
    public WheelFrictionCurve FL_Friction;
    public WheelFrictionCurve RL_Friction;
    public WheelFrictionCurve RR_Friction;

    public void  Start() {
        GetComponent<Rigidbody>().centerOfMass = centerOfMass;

        GetPath();
    }

    public void  GetPath() {
        // GetComponentsInChildren also returns pathGroup's own transform, which the loop skips;
        // the remaining transforms keep hierarchy order, and that order is the driving order.
        UnityScript.Lang.Array tempPath = pathGroup.GetComponentsInChildren(typeof(Transform));
        path = new UnityScript.Lang.Array();

        
        foreach (Transform waypoint in tempPath) {
            if(waypoint != pathGroup.transform) {
                path[path.length] = waypoint;
            }
        }
    }

    public void  Update() {
        GetComponent<AudioSource>().volume = PlayerPrefs.GetFloat("SoundVol");
        if(flag == 0)
            GetSteer();

        if (isControll) Move();
    }

    public void GetSteer() {
        Transform targetPath = path[currentPathObj] as Transform;
        Vector3 relativeVector = transform.InverseTransformPoint(targetPath.position);

        // x over magnitude is the sine of the angle to the target, so steering spans minus to plus
        // maxSteer; a target at local (5, 0, 5) gives 15 × 0.707 ≈ 10.6.
        float newSteer = maxSteer * (relativeVector.x / relativeVector.magnitude);
        wheelFL.steerAngle = newSteer;
        wheelFR.steerAngle = newSteer;

        if(!(relativeVector.magnitude > distFromPath)) currentPathObj += 1;
            if(currentPathObj >= path.length) currentPathObj = 0;
        // This runs on every frame while the index is zero, including at the start before the
        // first waypoint is reached.
        if(currentPathObj == 0) ApplyBrakes();
    }

    public void Move() {
        // 22/7 approximates pi, and the formula is circumference times rpm times 60 over 1000;
        // radius 0.4 at 500 rpm gives about 75.4, rounded to 75.
        currentSpeed = 2 * 22.0F / 7 * wheelRL.radius * wheelRL.rpm * 60 / 1000;
        currentSpeed = Mathf.Round(currentSpeed);

        if (currentSpeed <= topSpeed && !inSector) {
            if(!reversing)
            {
                wheelRL.motorTorque = maxTorque;
                wheelRR.motorTorque = maxTorque;
            }else{
                wheelRL.motorTorque = -maxTorque;
                wheelRR.motorTorque = -maxTorque;
            }
            
            wheelRL.brakeTorque = 0;
            wheelRR.brakeTorque = 0;
        }else{
            // While inSector is set, neither branch changes torque, so the previous values stay on
            // the wheels.
            if (!inSector)
            {
                wheelRL.motorTorque = 0;
                wheelRR.motorTorque = 0;

                wheelRL.brakeTorque = decellarationSpeed;
                wheelRR.brakeTorque = decellarationSpeed;
            }
        }
    }

    public void ApplyBrakes() {
        wheelRL.motorTorque = 0;
        wheelRR.motorTorque = 0;

        wheelRR.brakeTorque = 1000;
        wheelRL.brakeTorque = 1000;

        wheelFL.brakeTorque = 600;
        wheelFR.brakeTorque = 600;
    }

    public void OnTriggerEnter(Collider box) {
        if(box.collider.tag == "Finish") {
            ApplyBrakes();
        }
    }

    public void Main() {}
}
