/*
 * Spins the wheel models each frame by the rate read from a New_CustomWheel and keeps them at a
 * fixed distance from their parent's origin. It also switches between a normal, an offroad and a
 * soap wheel model. Awake sets the spin constants and hides both alternate models. Start records
 * the resting local position and distances that Update rescales against. SetWheelState picks which
 * model is active, while Update handles every assigned model in turn, active or not.
 */
using UnityEngine;

public class AnimateWheels : MonoBehaviour {
    public void Awake() {
        this.rotationAxis = new Vector3(0f, -1f, 0f);
        this.posX = 2.28f;
        this.posZ = 1.841f;
        this.rps = 0f;
        // 57.29578 is 180/π, the radians-to-degrees factor that Update multiplies with rps and
        // rotationAxis.
        this.toDegrees = 57.29578f;
        this.maxDepression = 34.5f;
        this.velocitySink = 2.1f;
        this.direction = 1;
        if (this.soapwheelModel) {
            this.soapwheelModel.gameObject.SetActive(false);
        }
        if (this.offroadWheelModel) {
            this.offroadWheelModel.gameObject.SetActive(false);
        }
    }

    public void Start() {
        this.rotation = new Vector3(0f, 0f, 0f);
        if (this.wheelModel) {
            // originalPosition and normalOriginalDistance come only from wheelModel and are reused
            // for the soap model in Update; originalPositionDistance is overwritten every frame
            // afterwards.
            this.originalPosition = this.wheelModel.localPosition;
            this.originalPositionDistance = Vector3.Distance(this.wheelModel.localPosition, new Vector3(0f, 0f, 0f));
            this.normalOriginalDistance = this.originalPositionDistance;
        }
        if (this.soapwheelModel) {
            // When both alternate models exist, the offroad block below overwrites this value, so
            // offroadOriginalDistance ends up with the offroad model's distance; with only the
            // soap model it keeps the soap model's distance.
            this.offroadOriginalDistance = Vector3.Distance(this.soapwheelModel.localPosition, new Vector3(0f, 0f, 0f));
        }
        if (this.offroadWheelModel) {
            this.offroadOriginalDistance = Vector3.Distance(this.offroadWheelModel.localPosition, new Vector3(0f, 0f, 0f));
        }
        this.isChosenOne = false;
    }

    public float GetRPS() {
        return this.rps;
    }

    /// <summary>
    /// State 0 shows wheelModel and hides both alternates, state 1 shows only the offroad model,
    /// and state 2 shows only the soap model; any other value leaves every model as it is.
    /// </summary>
    public void SetWheelState(byte newState) {
        if (newState != 0) {
            if (newState != 1) {
                if (newState == 2) {
                    this.wheelModel.gameObject.SetActive(false);
                    if (this.soapwheelModel) {
                        this.soapwheelModel.gameObject.SetActive(true);
                    }
                    if (this.offroadWheelModel) {
                        this.offroadWheelModel.gameObject.SetActive(false);
                    }
                }
            } else {
                this.wheelModel.gameObject.SetActive(false);
                if (this.offroadWheelModel) {
                    this.offroadWheelModel.gameObject.SetActive(true);
                }
                if (this.soapwheelModel) {
                    this.soapwheelModel.gameObject.SetActive(false);
                }
            }
        } else {
            if (this.wheelModel) {
                this.wheelModel.gameObject.SetActive(true);
            }
            if (this.soapwheelModel) {
                this.soapwheelModel.gameObject.SetActive(false);
            }
            if (this.offroadWheelModel) {
                this.offroadWheelModel.gameObject.SetActive(false);
            }
        }
    }

    /// <summary>
    /// direction is 1 after Awake; a value of -1 both reports braking here and reverses the spin in
    /// Update.
    /// </summary>
    public bool IsBraking() {
        return this.direction == -1;
    }

    public void Update() {
        Vector3 normalized = this.targetSuspension.normalDirection.normalized;
        // rps is copied each frame, so GetRPS returns the value from the most recent Update.
        this.rps = this.targetSuspension.GetRPS();
        if (this.wheelModel) {
            // When something has moved the model off originalPosition, it is put back on the line
            // through originalPosition, scaled by normalOriginalDistance over its current
            // distance. Example: originalPosition (0,0,2), with distance 2, and a current position
            // of (0,1,2), about 2.236 away, gives (0,0,1.789).
            if (this.wheelModel.localPosition != this.originalPosition) {
                this.originalPositionDistance = Vector3.Distance(this.wheelModel.localPosition, new Vector3(0f, 0f, 0f));
                // The spin is an Euler angle in degrees, applied by Rotate in local space once per
                // frame and not scaled by deltaTime. With axis (0,-1,0) and rps 0.1, the model
                // turns 5.73 degrees about -y each frame, or the other way when direction is -1.
                this.rotation = new Vector3(this.rotationAxis.x * this.toDegrees * this.rps, this.rotationAxis.y * this.toDegrees * this.rps, this.rotationAxis.z * this.toDegrees * this.rps);
                this.wheelModel.localPosition = this.originalPosition * this.normalOriginalDistance / this.originalPositionDistance;
                this.wheelModel.Rotate(this.rotation * (float) this.direction);
            } else {
                this.rotation = new Vector3(this.rotationAxis.x * this.toDegrees * this.rps, this.rotationAxis.y * this.toDegrees * this.rps, this.rotationAxis.z * this.toDegrees * this.rps);
                this.wheelModel.Rotate(this.rotation * (float) this.direction);
            }
        }
        if (this.soapwheelModel) {
            // The soap model is compared with, and rescaled from, wheelModel's originalPosition
            // and normalOriginalDistance rather than values of its own.
            if (this.soapwheelModel.localPosition != this.originalPosition) {
                this.originalPositionDistance = Vector3.Distance(this.soapwheelModel.localPosition, new Vector3(0f, 0f, 0f));
                this.rotation = new Vector3(this.rotationAxis.x * this.toDegrees * this.rps, this.rotationAxis.y * this.toDegrees * this.rps, this.rotationAxis.z * this.toDegrees * this.rps);
                this.soapwheelModel.localPosition = this.originalPosition * this.normalOriginalDistance / this.originalPositionDistance;
                this.soapwheelModel.Rotate(this.rotation * (float) this.direction);
            } else {
                this.rotation = new Vector3(this.rotationAxis.x * this.toDegrees * this.rps, this.rotationAxis.y * this.toDegrees * this.rps, this.rotationAxis.z * this.toDegrees * this.rps);
                this.soapwheelModel.Rotate(this.rotation * (float) this.direction);
            }
        }
        if (this.offroadWheelModel) {
            if (this.offroadWheelModel.localPosition != this.originalPosition) {
                this.originalPositionDistance = Vector3.Distance(this.offroadWheelModel.localPosition, new Vector3(0f, 0f, 0f));
                this.rotation = new Vector3(this.rotationAxis.x * this.toDegrees * this.rps, this.rotationAxis.y * this.toDegrees * this.rps, this.rotationAxis.z * this.toDegrees * this.rps);
                // The offroad model scales by offroadOriginalDistance instead, but still along
                // wheelModel's originalPosition.
                this.offroadWheelModel.localPosition = this.originalPosition * this.offroadOriginalDistance / this.originalPositionDistance;
                this.offroadWheelModel.Rotate(this.rotation * (float) this.direction);
            } else {
                this.rotation = new Vector3(this.rotationAxis.x * this.toDegrees * this.rps, this.rotationAxis.y * this.toDegrees * this.rps, this.rotationAxis.z * this.toDegrees * this.rps);
                this.offroadWheelModel.Rotate(this.rotation * (float) this.direction);
            }
        }
    }

    [Header("References")]
    public New_CustomWheel targetSuspension;

    [Header("Wheel Models")]
    public Transform wheelModel;

    public Transform soapwheelModel;

    public Transform offroadWheelModel;

    /// <summary>
    /// Awake resets rotationAxis to (0,-1,0), so a value set in the inspector does not survive into
    /// play.
    /// </summary>
    [Header("Settings")]
    public Vector3 rotationAxis;

    public float posX;

    public float posZ;

    public float rps;

    public float toDegrees;

    public float maxDepression;

    public float velocitySink;

    public Vector3 rotation;

    public Vector3 originalPosition;

    public int direction;

    public float originalPositionDistance;

    public float normalOriginalDistance;

    public float offroadOriginalDistance;

    public bool isChosenOne;
}
