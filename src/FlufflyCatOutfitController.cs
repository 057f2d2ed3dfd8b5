/*
 * Finds the hat, glasses and four shoe anchors by full bone path inside a rig rooted at "Bip01",
 * then shows whichever items the global Variables flags switch on for the current player. Start
 * must finish these lookups before showOutfitOnStart runs, because every show and hide method
 * hands the cached Transforms to the OutfitManager helpers, which call FindChild on them. Shoes
 * are spread over four containers, one per foot, with the front pair under the hand bones.
 */
using UnityEngine;

public class FlufflyCatOutfitController : OutfitManager
{
    private const string hatBody = "Bip01/Bip01 Pelvis/Bip01 Spine/Bip01 Spine1/Bip01 Neck/Bip01 Head/Hats";
    private const string glassesBody = "Bip01/Bip01 Pelvis/Bip01 Spine/Bip01 Spine1/Bip01 Neck/Bip01 Head/Glasses";
    private const string rearLeftShoeBody = "Bip01/Bip01 Pelvis/Bip01 L Thigh/Bip01 L Calf/Bip01 L HorseLink/Bip01 L Foot/ShoesRL";
    private const string rearRightShoeBody = "Bip01/Bip01 Pelvis/Bip01 R Thigh/Bip01 R Calf/Bip01 R HorseLink/Bip01 R Foot/ShoesRR";
    private const string frontLeftShoeBody = "Bip01/Bip01 Pelvis/Bip01 Spine/Bip01 Spine1/Bip01 Neck/Bip01 L Clavicle/Bip01 L UpperArm/Bip01 L Forearm/Bip01 L Hand/ShoesFL";
    private const string fronRightShoeBody ="Bip01/Bip01 Pelvis/Bip01 Spine/Bip01 Spine1/Bip01 Neck/Bip01 R Clavicle/Bip01 R UpperArm/Bip01 R Forearm/Bip01 R Hand/ShoesFR";

    private Transform hatContainer;
    private Transform glassesContainer;

    private Transform rearLeftShoeContainer;
    private Transform rearRightShoeContainer;
    private Transform frontLeftShoeContainer;
    private Transform frontRightShoeContainer;

    private void Start()
    {
        // FindChild with a slash-separated path walks the hierarchy one name at a time; if any
        // bone name differs, the field stays null and the later FindChild on it throws a
        // NullReferenceException.
        hatContainer = this.gameObject.transform.FindChild(hatBody);
        glassesContainer = this.gameObject.transform.FindChild(glassesBody);
        rearLeftShoeContainer = this.gameObject.transform.FindChild(rearLeftShoeBody);
        rearRightShoeContainer = this.gameObject.transform.FindChild(rearRightShoeBody);
        frontLeftShoeContainer = this.gameObject.transform.FindChild(frontLeftShoeBody);
        frontRightShoeContainer = this.gameObject.transform.FindChild(fronRightShoeBody);
        showOutfitOnStart();
    }

    public void showOutfitOnStart()
    {
        // Each item is handled separately, so a false flag leaves that item's renderers as the
        // prefab has them.
        if (Variables.isHatOn)
        {
            showHat(UserPrefs.playerID);
        }
        if (Variables.isGlassesOn)
        {
            showGlasses(UserPrefs.playerID);
        }
        if (Variables.isShoesOn)
        {
            showShoes();
        }
    }

    public void showHat(int index)
    {
        setHat(hatContainer, index);
    }
    public void hideHat(int preHat)
    {
        resetHat(hatContainer, preHat);
    }

    public void showGlasses(int index)
    {
        setGlasses(glassesContainer, index);
    }
    public void hideGlasses(int preGlasses)
    {
        resetGlasses(glassesContainer, preGlasses);
    }

    public void showShoes()
    {
        setShoes(rearLeftShoeContainer, rearRightShoeContainer, frontLeftShoeContainer, frontRightShoeContainer);
    }

    public void hideShoes()
    {
        resetShoes(rearLeftShoeContainer, rearRightShoeContainer, frontLeftShoeContainer, frontRightShoeContainer);
    }

    public void meow() { }
}
