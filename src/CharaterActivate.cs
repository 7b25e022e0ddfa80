/*
 * Swaps the look of two shared spider materials at startup according to characterManager.index and
 * restores them when this object is destroyed. Start keeps copies of the base materials before
 * changing them, and OnDestroy copies those back. Indices 1 to 3 pick a variant pair, and any
 * other index leaves the base look unchanged.
 */
using UnityEngine;

public class CharaterActivate : MonoBehaviour
{
    public GameObject Spiderback; public Material SpiderOrgFace;
    public Material SpiderOrgbody;
    public Material SpiderOrgFace1;
    public Material SpiderOrgbody1;
    public Material SpiderOrgFace2;
    public Material SpiderOrgbody2;
    public Material SpiderOrgFace3;
    public Material SpiderOrgbody3;
    Material OrgFace, OrgBody;
    void Start()
    {
        // These copies must be taken before any overwrite below, or OnDestroy would restore the
        // variant instead.
        OrgFace = new Material(SpiderOrgFace);
        OrgBody = new Material(SpiderOrgbody);
        if(characterManager.index == 1)
        {
            // This overwrites the base materials themselves, so every renderer sharing them
            // changes look until OnDestroy puts their own look back.
            SpiderOrgFace.CopyPropertiesFromMaterial(SpiderOrgFace1);
            SpiderOrgbody.CopyPropertiesFromMaterial(SpiderOrgbody1);
        }
        else if (characterManager.index == 2)
        {
            SpiderOrgFace.CopyPropertiesFromMaterial(SpiderOrgFace2);
            SpiderOrgbody.CopyPropertiesFromMaterial(SpiderOrgbody2);
        }
        else if (characterManager.index == 3)
        {
            SpiderOrgFace.CopyPropertiesFromMaterial(SpiderOrgFace3);
            SpiderOrgbody.CopyPropertiesFromMaterial(SpiderOrgbody3);
            // Only index 3 activates Spiderback, and nothing here hides it again.
            Spiderback.SetActive(true);

        }
    }

    void OnDestroy()
    {
        // Restores from the copies made in Start.
        SpiderOrgFace.CopyPropertiesFromMaterial(OrgFace);
        SpiderOrgbody.CopyPropertiesFromMaterial(OrgBody);
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
