/*
 * Two part modules spin model transforms on each physics tick. RATForNAS turns every transform
 * with a given name at a fixed rate, but only while its vessel is a single part sitting in water.
 * RATsystem turns one transform at a rate scaled by the part's dynamic pressure, and above a
 * pressure threshold it adds a capped amount of a resource. OnStart must run before FixedUpdate so
 * the transforms and threshold are set.
 */
using KSP.UI.Screens;
using UnityEngine;

public class RATForNAS : PartModule
{
    public Transform[] RotateTransformA = null;
    public string RotateTransformAName = "RotateTransform";
    public bool IsForwardRotation = true;
    public float rotateDPS = 30f;
    public float rotateAngle;

    public override void OnStart(StartState state)
    {
        RotateTransformA = this.part.FindModelTransforms(RotateTransformAName);
    }

    void FixedUpdate()
    {
        // Spinning happens only when the vessel consists of this part alone and is splashed.
        if (this.vessel != null && this.vessel.parts.Count == 1 && this.vessel.Splashed)
        {
            rotateAngle = rotateDPS * TimeWarp.fixedDeltaTime;
            if (!IsForwardRotation)
            {
                rotateAngle *= -1;
            }
            for (int i = 0; i < RotateTransformA.Length; i++)
            {
                RotateTransformA[i].Rotate(0, 0, rotateAngle);
            }
        }
    }
}

public class RATsystem : PartModule
{
    public Transform RotateTransform = null;
    public string resourceName = "ElectricCharge";
    public string RotateTransformName = "RotateTransform";
    public double dynPre;
    public float rotateDPS = 30f;
    public bool IsForwardRotation = true;
    public double minAtmDen = 0.05;
    public double minSpeed = 10d;
    public double minDynPre;
    public double generateKey = 1d;
    public double maxGenerateValue = 30d;
    public double generatePower;
    public float rotateAngle;

    public override void OnStart(StartState state)
    {
        RotateTransform = this.part.FindModelTransform(RotateTransformName);
        // The threshold is ½ρv² converted to kPa; with the defaults, 0.5 × 0.05 × 100 / 1000 =
        // 0.0025.
        minDynPre = 0.5 * minAtmDen * (minSpeed * minSpeed) / 1000;
    }

    void FixedUpdate()
    {
        dynPre = this.part.dynamicPressurekPa;
        if (dynPre >= minDynPre)
        {
            generatePower = dynPre * generateKey;
            if(generatePower > maxGenerateValue)
            {
                generatePower = maxGenerateValue;
            }
            // A negative request adds the resource instead of drawing it. Scaling by tick length
            // makes the cap a per-second rate: at 50 kPa the value caps at 30, and with a 0.02 s
            // tick the request becomes −0.6.
            generatePower = generatePower * TimeWarp.fixedDeltaTime * -1;
            this.part.RequestResource(resourceName, generatePower);
            // The spin rate grows with pressure and has no cap.
            rotateAngle = (float)dynPre * rotateDPS * TimeWarp.fixedDeltaTime;
            if (!IsForwardRotation)
            {
                rotateAngle *= -1;
            }
            this.RotateTransform.Rotate(0, 0, rotateAngle);
        }
    }
}
