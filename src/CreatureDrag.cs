using UnityEngine;

/// <summary>
/// Drag handler shared by the earth creatures and the aliens, as Alien6 does it for "1.6": a press
/// on the creature named CreatureName starts a drag, records the name and attaches a TTrigger for
/// merging; the creature follows the pointer; releasing the button clears the drag, and while the
/// button is up the trigger is stripped from every object tagged CreatureTag.
/// </summary>
public abstract class CreatureDrag<TTrigger> : MonoBehaviour where TTrigger : Component
{
    public bool isMouseDrag;
    public bool mergeBool;
    public bool removeTriggerBool;

    private Vector3 screenPosition;
    private Vector3 offset;
    private GameObject target;
    protected GameManager gm;

    // 1-based kind of the creature.
    protected abstract int Kind { get; }
    protected abstract string CreatureName { get; }
    protected abstract string CreatureTag { get; }
    // Where the dragged name is recorded, at Kind - 1.
    protected abstract string[] DragNames { get; }

    private void Start()
    {
        gm = FindObjectOfType(typeof(GameManager)) as GameManager;
    }

    private GameObject ReturnClickedObject(out RaycastHit hit)
    {
        GameObject clicked = null;
        Ray ray = gm.myCamera.ScreenPointToRay(Input.mousePosition);
        if (Physics.Raycast(ray.origin, ray.direction * 10.0f, out hit))
        {
            clicked = hit.collider.gameObject;
        }

        return clicked;
    }

    private bool PanelsClosed()
    {
        return !gm.speciesUpgradeOutfitShop.activeSelf && !gm.speciesPedia.activeSelf && !gm.settings.activeSelf && !gm.stats.activeSelf && !gm.NewNarwhalPopup.activeSelf && !gm.NarwhalFullPopUp.activeSelf && !gm.submarinePopUp.activeSelf && !gm.speciesUpgradeOutfitShopAlien.activeSelf && !gm.speciesUpgradeOutfitShopTitans.activeSelf && !gm.achivements.activeSelf && !gm.fusionBarPopUp.activeSelf && !gm.alienArrivePopup.activeSelf && !gm.AchivementPopupOkay.activeSelf && !gm.TitanPopup.activeSelf && !gm.titanSunPopup.activeSelf && !gm.mergePopup.activeSelf && !gm.holynarwhalPopup.activeSelf && !gm.alienNarwhalPopup.activeSelf && !gm.alienPopupyesNo.activeSelf && !gm.NewTitanPopup.activeSelf;
    }

    private void Update()
    {
        // dragging
        if (Input.GetMouseButtonDown(0) && PanelsClosed())
        {
            RaycastHit hit;
            target = ReturnClickedObject(out hit);
            if (target != null)
            {
                if (target.name == CreatureName)
                {
                    DragNames[Kind - 1] = target.name;

                    isMouseDrag = true;

                    // merge
                    if (!mergeBool)
                    {
                        target.AddComponent<TTrigger>();
                        mergeBool = true;
                    }
                }
                screenPosition = gm.myCamera.WorldToScreenPoint(target.transform.position);
                // Keeps the grab point under the pointer.
                offset = target.transform.position - gm.myCamera.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, screenPosition.z));
            }

            removeTriggerBool = true;
        }

        if (Input.GetMouseButtonUp(0))
        {
            isMouseDrag = false;
            mergeBool = false;
            target = null;
            gm.commonSharpsResetValues();
            removeTriggerBool = false;
        }

        //remove
        if (!removeTriggerBool)
        {
            GameObject[] tagged = GameObject.FindGameObjectsWithTag(CreatureTag);
            foreach (GameObject s in tagged)
            {
                Destroy(s.GetComponent<TTrigger>());
            }
        }

        // dragging
        if (isMouseDrag)
        {
            Vector3 curScreenPoint = new Vector3(Input.mousePosition.x, Input.mousePosition.y, screenPosition.z);
            Vector3 curPosition = gm.myCamera.ScreenToWorldPoint(curScreenPoint) + offset;
            if (target != null)
            {
                target.transform.position = curPosition;
            }
        }
    }
}

/// <summary>
/// Earth creature kind k: named and tagged "k", merged by SharkTrigger, recorded in GameString.
/// </summary>
public abstract class SharkDrag : CreatureDrag<SharkTrigger>
{
    protected override string CreatureName { get { return Kind.ToString(); } }
    protected override string CreatureTag { get { return Kind.ToString(); } }
    protected override string[] DragNames { get { return gm.GameString; } }
}

/// <summary>
/// Alien kind k: named "1.k", tagged 18 + k, recorded in GameStringAlien.
/// </summary>
public abstract class AlienDrag<TTrigger> : CreatureDrag<TTrigger> where TTrigger : Component
{
    protected override string CreatureName { get { return "1." + Kind; } }
    protected override string CreatureTag { get { return (18 + Kind).ToString(); } }
    protected override string[] DragNames { get { return gm.GameStringAlien; } }
}
