/// <summary>
/// Drives a dropped loot object: a short bob-and-spin animation, one sound once it settles, a
/// lifetime and highlight chosen from its quality, and what picking it up does. Init adjusts
/// forceQuality from the player level and a PlayerPrefs value, then uses it to set the lifetime and
/// keep one highlight. Loot branches on choiceFamily: 5 adds a gem, 4 adds gold, 2 adds an HP or MP
/// potion, and any other family generates an item into a free inventory slot through myCalc. The
/// looted flag keeps a successful pickup from running again before the object is destroyed.
/// </summary>
public class lootDrop : UnityEngine.MonoBehaviour {
    public calculatrice myCalc;
    public characterControl Hero;
    /// <summary>
    /// Passed unchanged to generateItem, along with the force fields below.
    /// </summary>
    public int superiorChances = 101;
    public int exceptionnelChances = 101;
    public int choiceFamily = 1;
    public int forceFamily = -1; // famille de l'item : arme / armure / potions / collier / ..., -1 = choisir au hasard
    public int forceLevel = -1;  // niveau de l'item
    public int forceType = -1;   // type de l'item : sous classe type Bouclier / Casque/ ..., -1 = choisir au hasard
    public int forceQuality = -1; // qualité de l'item: 0,1,2 / -1 = choisir au hasard
    private int levelMin;
    private int levelMax;
    public bool looted;
    public UnityEngine.GameObject[] highlight;

    private UnityEngine.Vector3 thisPos;
    private UnityEngine.Transform thisTransform;
    private string myName;
    /// <summary>
    /// Animation frame counter; it stops changing at 23, after the sound frame.
    /// </summary>
    private int state;
    /// <summary>
    /// Vertical step per frame; Start sets it to 0.02 to 0.06 because the integer Range excludes 7.
    /// </summary>
    private float pas;
    /// <summary>
    /// Degrees added to y rotation per frame, 20 to 29 because the integer Range excludes 30.
    /// </summary>
    private float myAngle;

    // Use this for initialization
    private void Start() {
        this.thisTransform = this.transform;
        this.pas = UnityEngine.Random.Range(2, 7)/100f;
        this.myAngle = UnityEngine.Random.Range(20, 30);
        // Cached here because Update compares it every frame to pick the landing sound.
        this.myName = this.gameObject.name;
    }

    // Update is called once per frame
    private void Update() {
        // Frames 0-10 rise by pas, frames 11-21 fall by the same amount, so the drop ends where it
        // started; each frame also adds myAngle to y rotation.
        if (this.state < 11) {
            this.thisTransform.localPosition =
                new UnityEngine.Vector3(
                    this.thisTransform.localPosition.x,
                    (this.thisTransform.localPosition.y + this.pas),
                    this.thisTransform.localPosition.z);

            this.thisTransform.localEulerAngles = new UnityEngine.Vector3(
                this.thisTransform.localEulerAngles.x, (this.thisTransform.localEulerAngles.y + this.myAngle), this.thisTransform.localEulerAngles.z);
            this.state += 1;
        }
        else if (this.state < 22) {
            this.thisTransform.localPosition =
                new UnityEngine.Vector3(
                    this.thisTransform.localPosition.x,
                    (this.thisTransform.localPosition.y - this.pas),
                    this.thisTransform.localPosition.z);

            this.thisTransform.localEulerAngles = new UnityEngine.Vector3(
                this.thisTransform.localEulerAngles.x, (this.thisTransform.localEulerAngles.y + this.myAngle), this.thisTransform.localEulerAngles.z);
            this.state += 1;
        }
        else if (this.state == 22) {
            // Moving past 22 makes this block run only once.
            this.state += 1;
            // meilleur loot only
            if ((this.myName == "lootBag") && (this.forceQuality > 0)) {
                this.Hero.PlaySound(55);
            }
            else if (this.myName == "lootGold") {
                this.Hero.PlaySound(44);
            }
            else if (this.myName == "lootScroll") {
                this.Hero.PlaySound(56);
            }
        }
    }

    public void Init() {
        // A drop more than five levels under the player loses its quality, e.g. forceLevel 3 with
        // PlayerLevel 9 gives 8 < 9, so quality becomes 0; an unset forceLevel of -1 is downgraded
        // once the player is above level 4.
        if ((this.forceLevel + 5 < this.myCalc.PlayerLevel) && (this.forceQuality > 0)) {
            this.forceQuality = 0;
        }
        // GetInt returns 0 when the key is missing, so quality 2 is also lowered to 1 in that
        // case.
        if ((this.forceQuality == 2) && (UnityEngine.PlayerPrefs.GetInt("SOUNDMODE") == 0)) {
            this.forceQuality = 1;
        }
        // Each quality keeps one highlight and destroys the other two, so highlight needs at least
        // three entries: below 1 keeps [0] for 45 s, 1 keeps [1] for 90 s, 2 keeps [2] for 180 s,
        // and anything higher keeps [0] for 90 s.
        if (this.choiceFamily == 1) {
            if (this.forceQuality < 1) {
                // The second argument delays the destruction by that many seconds.
                UnityEngine.Object.Destroy(this.gameObject, 45);
                UnityEngine.Object.Destroy(this.highlight[1]);
                UnityEngine.Object.Destroy(this.highlight[2]);
            }
            else if (this.forceQuality == 1) {
                UnityEngine.Object.Destroy(this.gameObject, 90);
                UnityEngine.Object.Destroy(this.highlight[0]);
                UnityEngine.Object.Destroy(this.highlight[2]);
            }
            else if (this.forceQuality == 2) {
                UnityEngine.Object.Destroy(this.gameObject, 180);
                UnityEngine.Object.Destroy(this.highlight[0]);
                UnityEngine.Object.Destroy(this.highlight[1]);
            }
            else {
                UnityEngine.Object.Destroy(this.gameObject, 90);
                UnityEngine.Object.Destroy(this.highlight[1]);
                UnityEngine.Object.Destroy(this.highlight[2]);
            }
        }
    }

    public void Loot() {
        // -1 leads to InventoryFull below; any other value from here is used as the new item's
        // slot.
        var idx = this.myCalc.GetInventoryRoom();
        if (!this.looted && (this.choiceFamily == 5)) {
            this.looted = true;
            this.Hero.PlaySound(44);
            this.myCalc.PlayerGems += 1;
            this.Hero.gainGem();
            UnityEngine.Object.Destroy(this.gameObject);
        }
        else if (!this.looted && (this.choiceFamily == 4)) {
            this.looted = true;
            // For gold drops forceLevel holds the amount, not an item level.
            this.myCalc.PlayerGold += this.forceLevel;
            this.myCalc.totalGold += this.forceLevel;
            // maxGold records the highest gold held at once.
            if (this.myCalc.PlayerGold > this.myCalc.maxGold)
                this.myCalc.maxGold = this.myCalc.PlayerGold;
            this.Hero.PlaySound(44);
            this.Hero.gainGold(this.forceLevel);
            UnityEngine.Object.Destroy(this.gameObject);
        }
        else if (!this.looted && (this.choiceFamily == 2)) {
            if (this.forceFamily == 20) {
                // cas des potions HP
                if (this.myCalc.PotionHP < 20) {
                    this.myCalc.PotionHP += 1;
                    this.looted = true;
                    this.myCalc.refreshPanels();
                    this.Hero.PlaySound(25);
                    UnityEngine.Object.Destroy(this.gameObject);
                }
                else {
                    // The integer Range picks one of sounds 6 to 10.
                    this.Hero.PlaySound(UnityEngine.Random.Range(6, 11));
                    this.Hero.tooManyPotions();
                }
            }
            else if (this.forceFamily == 21) {
                // cas des potions MP
                if (this.myCalc.PotionMP < 20) {
                    this.myCalc.PotionMP += 1;
                    this.looted = true;
                    this.myCalc.refreshPanels();
                    this.Hero.PlaySound(25);
                    UnityEngine.Object.Destroy(this.gameObject);
                }
                else {
                    this.Hero.PlaySound(UnityEngine.Random.Range(6, 11));
                    this.Hero.tooManyPotions();
                }
            }
        }
        else if (!this.looted && (idx > -1)) {
            // cas général
            this.looted = true;
            // An unset level becomes half the player level rounded down, capped at 7: PlayerLevel
            // 9 gives 4.5, then 4; PlayerLevel 16 gives 8, then 7.
            if (this.forceLevel < 0) {
                float lvl = this.myCalc.PlayerLevel;
                lvl = lvl/2;
                if (lvl > 7)
                    this.forceLevel = 7;
                else {
                    this.forceLevel = (int) UnityEngine.Mathf.Floor(lvl);
                }
            }
            var item = this.myCalc.generateItem(
                this.levelMin,
                this.levelMax,
                this.superiorChances,
                this.exceptionnelChances,
                this.choiceFamily,
                this.forceFamily,
                this.forceLevel,
                this.forceType,
                this.forceQuality);
            // The slot must be set before Init runs on the item.
            item.GetComponent<itemStuff>().invPosition = idx;
            item.GetComponent<itemStuff>().Init();
            item.GetComponent<UIDragObject>().enabled = true;
            this.Hero.PlaySound(54);
            var myQuality = item.GetComponent<itemStuff>().quality;
            var lootTEXT = item.GetComponent<itemStuff>().stuffName;
            // Line breaks in the item name are flattened so the message fits on one line.
            lootTEXT = lootTEXT.Replace("\n", " ");
            // Each quality prefixes an NGUI colour tag (white, blue, gold); any other quality
            // shows no message but the item is still kept.
            switch (myQuality) {
                case 0:
                    lootTEXT = "[FFFFFF]" + lootTEXT;
                    this.Hero.showLoot(lootTEXT);
                    break;
                case 1:
                    lootTEXT = "[4169E1]" + lootTEXT;
                    this.Hero.showLoot(lootTEXT);
                    break;
                case 2:
                    lootTEXT = "[FFD700]" + lootTEXT;
                    this.Hero.showLoot(lootTEXT);
                    break;
            }
            UnityEngine.Object.Destroy(this.gameObject);
        }
        else if (!this.looted && (idx == -1)) {
            // looted stays false, so the drop stays and can be looted once a slot frees up.
            this.Hero.InventoryFull();
        }
    }
}
