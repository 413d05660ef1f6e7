/*
 * Flies one enemy along a sine-wave row that scrolls sideways and wraps at ±menu.edgePos, firing
 * at random. startDive switches it to a dive that doDive advances each FixedUpdate: a loop, a fall
 * that may bend once, then a drop from z 30 back into the row. xpos and zpos keep tracking the row
 * place the whole time, while x and z hold the dive position, so the alien rejoins where the row
 * has moved to.
 */
using System;
using UnityEngine;

public class alien : MonoBehaviour
{
    /// <summary>
    /// Depth at which a dive bends; -99 lies below the z -5 reset, so no bend happens.
    /// </summary>
    private float bendPos = -99f;
    public int bendTimer;
    public int bendDir = 1;
    public bool dive;
    public float diveSpin = 1f;
    private float diveXSpeed;
    private float diveYSpeed;
    public bool live;
    public int hits;
    private GameObject shot1;
    private GameObject shotClone;
    public int side;
    private int spinDir;
    public float rot;
    private float rotSpeed = 0.1f;
    public bool rejoin;
    private Quaternion toRot = Quaternion.Euler(0f, 0f, 0f);
    public float xSpeed;
    private float xpos;
    public float x;
    private float waveHeight = 2.02f;
    private float waveWidth = 2f;
    private float zpos;
    private float zStartPos;
    public float z;

    /// <summary>
    /// Ignored unless the alien is alive and not already diving. diveYSpeed grows with the wave:
    /// 0.17 to 0.27 per step at wave 0, up to 0.47 at wave 4. Horizontal speed and bend direction
    /// both point away from the side the alien starts on.
    /// </summary>
    public void startDive()
    {
        if (this.live && !this.dive)
        {
            this.diveSpin = UnityEngine.Random.Range(35f, 80f);
            if (UnityEngine.Random.Range(0, 2) == 1)
            {
                this.diveSpin = -this.diveSpin;
            }
            this.GetComponent<AudioSource>().Play();
            this.bendPos = -99f;
            // Integer range 1..7, so one dive in seven bends, somewhere between z 2 and 10.
            if (UnityEngine.Random.Range(1, 8) == 1)
            {
                this.bendPos = UnityEngine.Random.Range(2f, 10f);
            }
            if (base.transform.position.x > 0f)
            {
                this.side = 1;
            }
            else
            {
                this.side = -1;
            }
            this.x = this.xpos;
            this.z = this.zpos;
            this.rot = 90f;
            this.diveYSpeed = -UnityEngine.Random.Range(0.17f, 0.27f + menu.waveNum / 20f);
            this.diveXSpeed = -this.side * UnityEngine.Random.Range(0.03f, 0.2f);
            this.bendDir = -this.side;
            this.bendTimer = 0;
            this.dive = true;
            this.rejoin = false;
        }
    }

    private void Start()
    {
        this.live = true;
        this.shot1 = (GameObject)Resources.Load("alienShot", typeof(GameObject));
        this.xpos = base.transform.position.x;
        this.zStartPos = base.transform.position.z;
        // The clone name picks the spin axes; any other name leaves spinDir at 0.
        if (base.transform.name == "alien0(Clone)")
        {
            this.spinDir = 2;
        }
        if (base.transform.name == "alien1(Clone)")
        {
            this.spinDir = 1;
        }
        if (base.transform.name == "alien2(Clone)")
        {
            this.spinDir = 0;
        }
    }

    private void FixedUpdate()
    {
        if (this.live)
        {
            // Lerp clamps Time.time * rotSpeed to 1, so once Time.time reaches 10 the rotation
            // snaps to toRot each step.
            base.transform.rotation = Quaternion.Lerp(base.transform.rotation, this.toRot, Time.time * this.rotSpeed);
            this.xpos = this.xpos + this.xSpeed;
            this.zpos = this.zStartPos + Mathf.Sin(this.xpos / this.waveWidth) * -this.waveHeight;
            // Wraps by the overshoot: with edgePos 10, xpos 10.3 moving right becomes -9.7.
            if (this.xpos > menu.edgePos && this.xSpeed > 0f)
            {
                this.xpos = -menu.edgePos + (this.xpos - menu.edgePos);
            }
            if (this.xpos < -menu.edgePos && this.xSpeed < 0f)
            {
                this.xpos = menu.edgePos + (-menu.edgePos - this.xpos);
            }
            if (!this.dive)
            {
                // Integer Range excludes its max, so at wave 0 with no kills it never fires; at
                // wave 10 it fires on 29 of 5039 draws, and each kill lowers the threshold by 0.8.
                if (UnityEngine.Random.Range(1, 5010 + menu.waveNum * 3) > 5010f - menu.aliensKilled * 0.8f)
                {
                    this.fire();
                }
                base.transform.position = new Vector3(this.xpos, 0f, this.zpos);
            }
            else
            {
                this.doDive();
                if (UnityEngine.Random.Range(1, 5010 + menu.waveNum * 4) > 5010f - menu.aliensKilled * 0.8f)
                {
                    this.fire();
                }
            }
        }
    }

    private void doDive()
    {
        // Falls at dive speed from z 30 until it reaches the row's current zpos, then hands back
        // to row movement.
        if (this.rejoin)
        {
            this.z = this.z + this.diveYSpeed;
            base.transform.position = new Vector3(this.xpos, 0f, this.z);
            if (this.z <= this.zpos)
            {
                this.dive = false;
            }
        }
        else
        {
            // The angle is z times diveSpin, so the alien turns as it descends.
            if (this.spinDir == 0)
            {
                this.toRot = Quaternion.Euler(0f, this.z * this.diveSpin, 0f);
            }
            else if (this.spinDir == 1)
            {
                this.toRot = Quaternion.Euler(0f, 0f, this.z * this.diveSpin);
            }
            else if (this.spinDir == 2)
            {
                this.toRot = Quaternion.Euler(this.z * this.diveSpin, 0f, 0f);
            }
            else if (this.spinDir == 3)
            {
                this.toRot = Quaternion.Euler(this.z * this.diveSpin, this.z * this.diveSpin, 0f);
            }
            else if (this.spinDir == 4)
            {
                this.toRot = Quaternion.Euler(0f, this.z * this.diveSpin, this.z * this.diveSpin);
            }
            else if (this.spinDir == 5)
            {
                this.toRot = Quaternion.Euler(this.z * this.diveSpin, this.z * this.diveSpin, this.z * this.diveSpin);
            }
            // Loop phase: while bendTimer is 0 and rot is in (0, 315) or (-125, 0), rot steps by 8
            // toward side. From 90 on the right it passes 315 after 29 steps; on the left it goes
            // 90, 82, ... down to -126.
            if (!(this.bendTimer == 0 && (this.rot < 315f && this.rot > 0f) || this.bendTimer == 0 && this.rot < 0f && this.rot > -125f))
            {
                if (this.bendTimer <= 0)
                {
                    this.z = this.z + this.diveYSpeed;
                    this.x = this.x + this.diveXSpeed;
                    if (this.bendTimer == 0 && this.z < this.bendPos)
                    {
                        this.bendTimer = 1;
                    }
                }
                else
                {
                    // Nine steps shift diveXSpeed by 0.3 in all, which can reverse it: on the
                    // right side -0.1 ends at 0.2.
                    this.diveXSpeed = this.diveXSpeed - this.bendDir / 30f;
                    this.rot = this.rot + this.bendDir * 8f;
                    this.z = this.z + this.diveYSpeed;
                    this.x = this.x + this.diveXSpeed;
                    this.bendTimer = this.bendTimer + 1;
                    if (this.bendTimer == 10)
                    {
                        // -1 ends the bend and keeps the loop from restarting, so a dive bends at
                        // most once.
                        this.bendTimer = -1;
                    }
                }
            }
            else
            {
                this.rot = this.rot + this.side * 8f;
                // sin(rot) moves z by up to 0.7 and -cos(rot) moves x by up to 0.2, so from 90 the
                // alien rises first, then curls round.
                this.z = this.z + Mathf.Sin(Mathf.Deg2Rad * this.rot) * 0.7f;
                this.x = this.x - Mathf.Sin(Mathf.Deg2Rad * (this.rot + 90f)) * 0.2f;
            }
            // Off the bottom: reappear at z 30 in the row's column and begin rejoining.
            if (this.z < -5f)
            {
                this.x = this.xpos;
                this.z = 30f;
                this.toRot = Quaternion.Euler(0f, 0f, 0f);
                this.rejoin = true;
                this.rot = 90f;
            }
            base.transform.position = new Vector3(this.x, 0f, this.z);
        }
    }

    private void fire()
    {
        // No shot while menu.gameState is 2 or time is stopped; each shot is removed after two
        // seconds.
        if (menu.gameState != 2 && UnityEngine.Time.timeScale != 0f)
        {
            this.shotClone = (GameObject)UnityEngine.Object.Instantiate(this.shot1, new Vector3(base.transform.position.x, 0f, base.transform.position.z), Quaternion.Euler(90f, 0f, 0f));
            UnityEngine.Object.Destroy(this.shotClone, 2f);
        }
    }
}
