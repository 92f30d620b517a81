/*
 * Drives the car's wind, tyre-screech, dirt-screech and booster-loop sounds from the car's motion
 * and the game state. Awake collects the player manager, car, camera, playback components and one
 * surface-and-slip record per wheel. Update first decides whether to mute, then feeds each sound
 * its volume, position or fader. The screech faders chase a target through exponential smoothing,
 * and the booster loop fades out and pauses once its fader reaches zero. OnDisable stops the
 * playbacks and OnDestroy destroys them.
 */
using System.Collections.Generic;
using UnityEngine;
using FMODSyntax;

public class SoapboxRollingNoise : MonoBehaviour {
    public void Awake() {
        // Awake needs a PlayerManager in a parent, plus screech and dirt-screech playbacks in
        // children, because it reads their faders straight away.
        this.manager = base.GetComponentInParent<PlayerManager>();
        this.boosterPointer = base.GetComponent<BoosterFirePointer>();
        this.cc = this.manager.controlCar;
        this.cameraToFollow = this.manager.followCamera.transform;
        this.wind = base.GetComponentInChildren<WindPlayback>();
        this.screech = base.GetComponentInChildren<TireScreechPlayback>();
        this.boost = base.GetComponentInChildren<BoosterStayPlayback>();
        this.dirtScreech = base.GetComponentInChildren<TireScreechDirtPlayback>();
        this.targetScreechFader = this.screech.screechFader;
        this.targetScreechFader_dirt = this.dirtScreech.screechFader;
        this.pauseHandler = PauseHandler.self;
        this.master = GameMaster.self;
        this.surfaceAndSlippingList = new List<SurfaceAndSlippin>();
        foreach (New_SuspensionHandler new_SuspensionHandler in this.cc.wheelHandler.wheels) {
            this.surfaceAndSlippingList.Add(new SurfaceAndSlippin(new_SuspensionHandler));
        }
        this.ignoreSurfaces = new List<SurfaceParticleType>();
        this.ignoreSurfaces.Add(SurfaceParticleType.None);
    }

    public void Start() {
    }

    public void Update() {
        // mute is updated only when every reference in this test is present; otherwise it keeps
        // its last value.
        if (base.gameObject != null && this.pauseHandler != null && this.master != null && this.master.currentLevel != null && this.master.currentLevel.theme != null) {
            // Sound is muted while paused, before the level has begun (levelBegun or its Value is
            // null, or Value is 0), after the finish, and in photo mode.
            if (this.pauseHandler.IsPaused || this.master.currentLevel.levelBegun == null || this.master.currentLevel.levelBegun.Value == null || this.master.currentLevel.levelBegun.Value == 0L || this.master.gameState == GameState.Finished || this.master.currentMode == GameMode.PhotoMode) {
                this.mute = true;
            }
            else {
                this.mute = false;
            }
        }
        if (!this.mute && base.gameObject != null && base.gameObject.activeInHierarchy && this.manager != null && this.manager.controlCar != null && this.manager.controlInput != null && this.wind != null) {
            // The wind uses the car's speed relative to the camera's rigidbody, so the camera must
            // have one.
            Vector3 relativeVelocity = new Vector3(this.cc.controlRigidbody.velocity.x - this.cameraToFollow.GetComponent<Rigidbody>().velocity.x, this.cc.controlRigidbody.velocity.y - this.cameraToFollow.GetComponent<Rigidbody>().velocity.y, this.cc.controlRigidbody.velocity.z - this.cameraToFollow.GetComponent<Rigidbody>().velocity.z);
            float relativeSpeed = relativeVelocity.magnitude;
            // Volume is 0 up to a relative speed of 30 and 1 from 55 upward; a speed of 42.5 gives
            // 0.5.
            this.wind.Volume = Mathf.Clamp((relativeSpeed - 30f) / 25f, 0f, 1f);
            this.wind.Position = this.cameraToFollow.position;
            // The wind is unpaused when neither accelerate nor reverse is set; its panning is
            // recomputed only while one of them is set and the wind is not paused.
            if (!this.cc.accelerate && !this.cc.reverse && this.wind.Paused) {
                this.wind.Paused = false;
            }
            else if ((this.cc.accelerate || this.cc.reverse) && !this.wind.Paused) {
                Vector3 velocity = this.cc.controlRigidbody.velocity;
                // Angles are in degrees: a velocity of (0,0,5) gives xAngle 0 and zAngle 45, so
                // frontRear is 55/65 ≈ 0.85 and leftRight is (100 − 54)/65 ≈ 0.71.
                float xAngle = Mathf.Clamp(Mathf.Atan(velocity.x / (velocity.x + velocity.z)) * 57.29578f, -90f, 90f);
                float zAngle = Mathf.Clamp(Mathf.Atan(velocity.z / (velocity.x + velocity.z)) * 57.29578f, -90f, 90f);
                // zAngle never exceeds 90, so frontRear stays at or above 10/65 ≈ 0.15. It is 1 for
                // zAngle ≤ 35 and 0.5 at zAngle = 67.5.
                float frontRear = Mathf.Clamp((100f - zAngle) / 65f, 0f, 1f);
                float leftRight = Mathf.Clamp((100f - 1.2f * (zAngle - xAngle)) / 65f, 0f, 1f);
                // When x and z are both 0, the ratios are 0/0; the clamps pass the resulting NaN
                // through, and these lines turn it into 0.
                frontRear = ((!double.IsNaN(frontRear)) ? frontRear : 0f);
                leftRight = ((!double.IsNaN(leftRight)) ? leftRight : 0f);
                this.wind.leftRight = leftRight;
                this.wind.frontRear = frontRear;
            }
        }
        // The smoothing runs only while TyreSqueal reads paused and sound is not muted; otherwise
        // both averages decay toward 0 and the target fader is 0.
        if (this.screech.TyreSqueal.GetPaused(0) && !this.mute) {
            if (!double.IsNaN((double)this.cc.controlRigidbody.angularVelocity.z)) {
                // Each average keeps 0.8 of itself and adds 0.2 of the new reading, and a NaN
                // reading resets it to 0. A sideways speed held at 2 from a start of 0 gives 0.4,
                // 0.72, 0.98 and 1.18, passing 1.15 on the fourth frame.
                this.aggregate_ang_vel_z = 0.8f * this.aggregate_ang_vel_z + 0.2f * this.cc.controlRigidbody.angularVelocity.z;
            }
            else {
                this.aggregate_ang_vel_z = 0f;
            }
            if (!double.IsNaN((double)Mathf.Abs(this.cc.controlRigidbody.velocity.x))) {
                this.aggregate_abs_vel_x = 0.8f * this.aggregate_abs_vel_x + 0.2f * Mathf.Abs(this.cc.controlRigidbody.velocity.x);
            }
            else {
                this.aggregate_abs_vel_x = 0f;
            }
            // Screeching needs a sideways speed above 1.15 and a positive z angular velocity above
            // 0.25; turning the other way does not count.
            if (this.aggregate_abs_vel_x > 1.15f && this.aggregate_ang_vel_z > 0.25f && !this.mute) {
                this.targetScreechFader = 1f;
                if (!this.screech.TyreSqueal.GetPaused(0) || !this.screech.TyreDirtSqueal.GetPaused(0)) {
                    this.screech.TyreSqueal.setPaused(false);
                    this.screech.TyreDirtSqueal.setPaused(false);
                }
            }
            else {
                this.targetScreechFader = 0f;
            }
        }
        else {
            this.aggregate_ang_vel_z = 0.8f * this.aggregate_ang_vel_z + 0.2f * 0f;
            this.aggregate_abs_vel_x = 0.8f * this.aggregate_abs_vel_x + 0.2f * 0f;
            this.targetScreechFader = 0f;
        }
        // Each frame the fader closes deltaTime/0.1 of the gap to its target, about a sixth at 60
        // frames per second. A frame longer than 0.1 gives a negative weight and overshoots: a
        // deltaTime of 0.2 going from 0 toward 1 gives 2, which the clamp cuts to 1.
        this.screech.screechFader = this.screech.screechFader * (1f - Time.deltaTime / 0.1f) + this.targetScreechFader * (Time.deltaTime / 0.1f);
        this.screech.screechFader = Mathf.Clamp(this.screech.screechFader, 0f, 1f);
        if (!this.mute) {
            // Velocities go out as absolute values and only while not muted, so a muted playback
            // keeps the last ones it received.
            this.screech.Velocity_x = Mathf.Abs(this.cc.controlRigidbody.velocity.x);
            this.screech.Velocity_y = Mathf.Abs(this.cc.controlRigidbody.velocity.y);
            this.screech.Velocity_z = Mathf.Abs(this.cc.controlRigidbody.velocity.z);
        }
        // The dirt screech repeats the same logic with its own averages, and is also held off
        // while any wheel is slipping on Ice.
        if (this.dirtScreech.TyreDirtSqueal.GetPaused(0) && !this.mute && !this.IsAnyWheelSlipping(SurfaceParticleType.Ice)) {
            if (!double.IsNaN((double)this.cc.controlRigidbody.angularVelocity.z)) {
                this.aggregate_ang_vel_z_dirt = 0.8f * this.aggregate_ang_vel_z_dirt + 0.2f * this.cc.controlRigidbody.angularVelocity.z;
            }
            else {
                this.aggregate_ang_vel_z_dirt = 0f;
            }
            if (!double.IsNaN((double)Mathf.Abs(this.cc.controlRigidbody.velocity.x))) {
                this.aggregate_abs_vel_x_dirt = 0.8f * this.aggregate_abs_vel_x_dirt + 0.2f * Mathf.Abs(this.cc.controlRigidbody.velocity.x);
            }
            else {
                this.aggregate_abs_vel_x_dirt = 0f;
            }
            if (this.aggregate_abs_vel_x_dirt > 1.15f && this.aggregate_ang_vel_z_dirt > 0.25f && !this.mute) {
                this.targetScreechFader_dirt = 1f;
                if (!this.screech.TyreSqueal.GetPaused(0) || !this.screech.TyreDirtSqueal.GetPaused(0)) {
                    this.screech.TyreSqueal.setPaused(false);
                    this.screech.TyreDirtSqueal.setPaused(false);
                }
            }
            else {
                this.targetScreechFader_dirt = 0f;
            }
        }
        else {
            this.aggregate_ang_vel_z_dirt = 0.8f * this.aggregate_ang_vel_z_dirt + 0.2f * 0f;
            this.aggregate_abs_vel_x_dirt = 0.8f * this.aggregate_abs_vel_x_dirt + 0.2f * 0f;
            this.targetScreechFader_dirt = 0f;
        }
        this.dirtScreech.screechFader = this.dirtScreech.screechFader * (1f - Time.deltaTime / 0.1f) + this.targetScreechFader_dirt * (Time.deltaTime / 0.1f);
        this.dirtScreech.screechFader = Mathf.Clamp(this.dirtScreech.screechFader, 0f, 1f);
        if (!this.mute) {
            this.dirtScreech.Velocity_x = Mathf.Abs(this.cc.controlRigidbody.velocity.x);
            this.dirtScreech.Velocity_y = Mathf.Abs(this.cc.controlRigidbody.velocity.y);
            this.dirtScreech.Velocity_z = Mathf.Abs(this.cc.controlRigidbody.velocity.z);
        }
        if (this.boosterPointer) {
            // The loop fades in only while the flames are active in the hierarchy, sound is not
            // muted, and the loop is already playing.
            if (this.boosterPointer.boosterFlames.activeInHierarchy && !this.mute && this.boost.BoosterStay.IsPlaying()) {
                this.boost.pauseFader.endValue = 1f;
                if (this.boost.BoosterStay.GetPaused(0)) {
                    this.boost.BoosterStay.setPaused(false);
                }
            }
            else if (!this.boost.BoosterStay.GetPaused(0)) {
                this.boost.pauseFader.endValue = 0f;
                // When fading out, the loop pauses only once the fader's value is exactly 0; until
                // then it stays unpaused with an end value of 0.
                if (!this.boost.BoosterStay.GetPaused(0) && this.boost.pauseFader.value == 0f) {
                    this.boost.BoosterStay.setPaused(true);
                }
            }
        }
        else {
            this.boost.pauseFader.endValue = 0f;
            if (!this.boost.BoosterStay.GetPaused(0) && this.boost.pauseFader.value == 0f) {
                this.boost.BoosterStay.setPaused(true);
            }
        }
    }

    /// <summary>
    /// Returns true at the first wheel whose surface matches and whose slip check, when present,
    /// reports slipping for this car; if no wheel matches, the result is false.
    /// </summary>
    public bool IsAnyWheelSlipping(SurfaceParticleType surface) {
        using (List<SurfaceAndSlippin>.Enumerator enumerator = this.surfaceAndSlippingList.GetEnumerator()) {
            while (enumerator.MoveNext()) {
                SurfaceAndSlippin slippery = enumerator.Current;
                if (slippery.handler.surface == surface && slippery.handler.slippin != null && slippery.handler.slippin.isSlipping(this.cc)) {
                    return true;
                }
            }
        }
        return false;
    }

    public void DoStop() {
        if (this.wind) {
            this.wind.Stop();
        }
        if (this.screech) {
            this.screech.Stop();
        }
        if (this.boost) {
            this.boost.Stop();
        }
        if (this.dirtScreech) {
            this.dirtScreech.Stop();
        }
    }

    public void DoDestroy() {
        if (this.wind) {
            this.wind.Destroy();
        }
        if (this.screech) {
            this.screech.Destroy();
        }
        if (this.boost) {
            this.boost.Destroy();
        }
        if (this.dirtScreech) {
            this.dirtScreech.Destroy();
        }
    }

    /// <summary>
    /// Unity calls OnDisable before OnDestroy, so on destruction the playbacks are first stopped
    /// and then destroyed.
    /// </summary>
    public void OnDisable() {
        this.DoStop();
    }

    public void OnDestroy() {
        this.DoDestroy();
    }

    public PlayerManager manager;

    public PauseHandler pauseHandler;

    public GameMaster master;

    public BoosterFirePointer boosterPointer;

    public New_ControlCar cc;

    public Transform cameraToFollow;

    public WindPlayback wind;

    public TireScreechPlayback screech;

    public BoosterStayPlayback boost;

    public TireScreechDirtPlayback dirtScreech;

    public float targetScreechFader;

    public float targetScreechFader_dirt;

    /// <summary>
    /// Holds one entry per wheel handler, built in Awake from the car's wheel list.
    /// </summary>
    public List<SurfaceAndSlippin> surfaceAndSlippingList;

    public List<SurfaceParticleType> ignoreSurfaces;

    public bool mute;

    /// <summary>
    /// Running averages for the tyre screech; the _dirt pair below does the same for the dirt
    /// screech.
    /// </summary>
    public float aggregate_ang_vel_z;

    public float aggregate_abs_vel_x;

    public float aggregate_ang_vel_z_dirt;

    public float aggregate_abs_vel_x_dirt;
}
