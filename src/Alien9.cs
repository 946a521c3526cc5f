/*
 * Makes the object named "1.9" draggable with the left mouse button whenever none of the listed
 * GameManager panels is showing. The press raycasts from gm.myCamera, records the name in
 * gm.GameStringAlien[8], attaches one AlienTrigger9 and keeps the grab offset. Frames that follow
 * move the object with the cursor. On release it calls gm.commonSharpsResetValues, then every
 * frame removes AlienTrigger9 from all objects tagged "27" until the next accepted press.
 */
using UnityEngine;
using UnityEngine.UI;

public class Alien9 : MonoBehaviour
{
    public bool isMouseDrag;
    public bool mergeBool;
    public bool removeTriggerBool;

    private Vector3 screenPosition;
    private Vector3 offset;
    private GameObject target29;
    private GameManager gm;
    private bool temp;


    private void Start()
    {
        // Find GameManager instance
        gm = FindObjectOfType(typeof(GameManager)) as GameManager;
    }


    GameObject ReturnClickedObject(out RaycastHit hit)
    {
        GameObject target = null;
        Ray ray = gm.myCamera.ScreenPointToRay(Input.mousePosition);
        // The ray is cast from the camera through the cursor. The collider it hits first decides
        // the returned object, and null means nothing was hit.
        if (Physics.Raycast(ray.origin, ray.direction * 10.0f, out hit))
        {
            target = hit.collider.gameObject;
        }

        return target;
    }

    // Update is called once per frame
    void Update()
    {
        // dragging
        if ((Input.GetMouseButtonDown(0)) && (!gm.speciesUpgradeOutfitShop.activeSelf && !gm.speciesPedia.activeSelf && !gm.settings.activeSelf && !gm.stats.activeSelf && !gm.NewNarwhalPopup.activeSelf && !gm.NarwhalFullPopUp.activeSelf && !gm.submarinePopUp.activeSelf && !gm.speciesUpgradeOutfitShopAlien.activeSelf && !gm.speciesUpgradeOutfitShopTitans.activeSelf && !gm.achivements.activeSelf && !gm.fusionBarPopUp.activeSelf && !gm.alienArrivePopup.activeSelf && !gm.AchivementPopupOkay.activeSelf && !gm.TitanPopup.activeSelf && !gm.titanSunPopup.activeSelf && !gm.mergePopup.activeSelf && !gm.holynarwhalPopup.activeSelf && !gm.alienNarwhalPopup.activeSelf && !gm.alienPopupyesNo.activeSelf && !gm.NewTitanPopup.activeSelf))
        {
            RaycastHit hit;
            target29 = ReturnClickedObject(out hit);
            if (target29 != null)
            {
                // Only this name sets isMouseDrag. Other hit objects still get an offset but stay
                // where they are.
                if (target29.name == "1.9")
                {
                    gm.GameStringAlien[8] = target29.name;

                    isMouseDrag = true;

                    // merge 
                    if (!mergeBool)
                    {
                        // One trigger per press, since mergeBool clears only on mouse up.
                        target29.AddComponent<AlienTrigger9>();
                        mergeBool = true;
                    }
                }
                screenPosition = gm.myCamera.WorldToScreenPoint(target29.transform.position);
                // The grab offset stops the object from snapping to the cursor. An object at
                // (5,0,5) grabbed at (4.5,0,5) has offset (0.5,0,0), and a cursor later at (6,0,5)
                // puts it at (6.5,0,5).
                offset = target29.transform.position - gm.myCamera.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, screenPosition.z));
            }

            // This holds off the tag cleanup for the rest of the press, even if the ray hit
            // nothing.
            removeTriggerBool = true;
        }

        // Coming before the removal block, release clears triggers within the same frame.
        if (Input.GetMouseButtonUp(0))
        {
            isMouseDrag = false;
            mergeBool = false;
            target29 = null;
            gm.commonSharpsResetValues();
            removeTriggerBool = false;
        }

        //remove
        if (!removeTriggerBool)
        {
            GameObject[] temptarget = GameObject.FindGameObjectsWithTag("27");
            foreach (GameObject s in temptarget)
            {
                Destroy(s.GetComponent<AlienTrigger9>());
            }
        }

        // dragging
        if (isMouseDrag)
        {
            // The depth stored on press keeps the dragged object at a constant distance from the
            // camera.
            Vector3 curScreenPoint = new Vector3(Input.mousePosition.x, Input.mousePosition.y, screenPosition.z);
            Vector3 curPosition = gm.myCamera.ScreenToWorldPoint(curScreenPoint) + offset;
            if (target29 != null)
            {
                target29.transform.position = curPosition;
            }
        }
    }
}
