/*
 * Builds the colored tooltip text for the seven elemental and seven melee spells. Both methods
 * start a string with a gold tag and append the localized name, then the description. If the spell
 * has a level above zero they add a block for that level, and if it is below 20 they add a block
 * for the next level, so a tooltip can show one block or both. The elemental method uses the level
 * passed in and gets its mana and damage figures from the sort41 to sort47 helpers. The melee
 * method ignores its level argument: it reads PlayerSpells at indices 11 to 17 and works out each
 * figure inline with a linear formula. Bracketed six-digit hex codes change the text color for the
 * text after them.
 */
using UnityEngine;
using System.Xml.Serialization;
using KGFUtils.Settings;

public partial class calculatrice : MonoBehaviour {

    /// <summary>
    /// Spell 1 to 7 selects key SPELL_41 to SPELL_47 and the helpers with the same number, so spell
    /// n uses SPELL_4n. Level 0 shows only the level 1 block, level 20 or above shows only the
    /// current block, and levels 1 to 19 show both. Any other spell value skips every branch.
    /// </summary>
    public string getSpellsInfo_elemental(int spell, int level)
    {
        // The name line is gold because the string starts with this tag. An unmatched spell value
        // returns this tag alone.
        string msg = "[FFD700]";

        if (spell == 1)
        {
            msg += Localization.instance.Get("SPELL_41") + "\r\n";
            msg += "[EFEFEF]" + Localization.instance.Get("SPELL_41_DESC") + "\r\n";
            // A level of zero or below skips the current block, so an unlearned spell shows its
            // name, description and level 1 figures.
            if (level > 0)
            {
                // The level number is appended as an integer after a space, so level 7 reads as
                // the GAME_ACTUAL_LEVEL text, a space, then 7.
                msg += "[4169E1]" + Localization.instance.Get("GAME_ACTUAL_LEVEL") + " " + level + "\r\n";
                // The damage helper's second argument is 1 on the GAME_MIN line and 2 on the
                // GAME_MAXSPELL line. The same pairing is used for every elemental spell, in both
                // blocks.
                msg += "[EFEFEF]" + Localization.instance.Get("GAME_MANA_NEEDED") + " [FFD700]" + sort41_mp(level) + "\r\n";
                msg += "[EFEFEF]" + Localization.instance.Get("GAME_MIN") + " [FFD700]" + sort41_damages(level, 1) + "\r\n";
                msg += "[EFEFEF]" + Localization.instance.Get("GAME_MAXSPELL") + " [FFD700]" + sort41_damages(level, 2) + "\r\n";
                // The blank line separating the two blocks is written only after a current block,
                // so a level 0 tooltip has no blank line before the next level block.
                msg += "\r\n";
            }
            // 20 is the level cap here: at level 20 no next block is built, and the tooltip ends
            // with the current level figures.
            if (level < 20)
            {
                // Every figure in this block is computed for level + 1, so it previews the spell
                // after one more point. For level 0 it shows level 1.
                msg += "[4169E1]" + Localization.instance.Get("GAME_NEXT_LEVEL") + " " + (level + 1) + "\r\n";
                msg += "[EFEFEF]" + Localization.instance.Get("GAME_MANA_NEEDED") + " [FFD700]" + sort41_mp((level + 1)) + "\r\n";
                msg += "[EFEFEF]" + Localization.instance.Get("GAME_MIN") + " [FFD700]" + sort41_damages((level + 1), 1) + "\r\n";
                msg += "[EFEFEF]" + Localization.instance.Get("GAME_MAXSPELL") + " [FFD700]" + sort41_damages((level + 1), 2) + "\r\n";
            }
        }
        else if (spell == 2)
        {
            // Declared without a value because each block assigns it before using it. The current
            // and next blocks reuse the same variable.
            int amount;
            msg += Localization.instance.Get("SPELL_42") + "\r\n";
            msg += "[EFEFEF]" + Localization.instance.Get("SPELL_42_DESC") + "\r\n";
            if (level > 0)
            {
                msg += "[4169E1]" + Localization.instance.Get("GAME_ACTUAL_LEVEL") + " " + level + "\r\n";
                msg += "[EFEFEF]" + Localization.instance.Get("GAME_MANA_NEEDED") + " [FFD700]" + sort42_mp(level) + "\r\n";
                msg += "[EFEFEF]" + Localization.instance.Get("GAME_MIN") + " [FFD700]" + sort42_damages(level, 1) + "\r\n";
                msg += "[EFEFEF]" + Localization.instance.Get("GAME_MAXSPELL") + " [FFD700]" + sort42_damages(level, 2) + "\r\n";
                //? lightnings
                amount = (int)Mathf.Floor(level / 5f);
                amount += 1;
                // Unlike the other lines, "lightnings" is a fixed English word and does not come
                // from Localization.
                msg += "[FFD700]" + amount + " [EFEFEF]lightnings\r\n";
                msg += "\r\n";
            }
            if (level < 20)
            {
                msg += "[4169E1]" + Localization.instance.Get("GAME_NEXT_LEVEL") + " " + (level + 1) + "\r\n";
                msg += "[EFEFEF]" + Localization.instance.Get("GAME_MANA_NEEDED") + " [FFD700]" + sort42_mp((level + 1)) + "\r\n";
                msg += "[EFEFEF]" + Localization.instance.Get("GAME_MIN") + " [FFD700]" + sort42_damages((level + 1), 1) + "\r\n";
                msg += "[EFEFEF]" + Localization.instance.Get("GAME_MAXSPELL") + " [FFD700]" + sort42_damages((level + 1), 2) + "\r\n";
                //? lightnings
                amount = (int)Mathf.Floor((level + 1f) / 5f);
                amount += 1;
                msg += "[FFD700]" + amount + " [EFEFEF]lightnings\r\n";
            }
        }
        else if (spell == 3)
        {
            // Spells 3 to 7 use the same layout as spell 1 and change only the localization keys
            // and the helpers they call.
            msg += Localization.instance.Get("SPELL_43") + "\r\n";
            msg += "[EFEFEF]" + Localization.instance.Get("SPELL_43_DESC") + "\r\n";
            if (level > 0)
            {
                msg += "[4169E1]" + Localization.instance.Get("GAME_ACTUAL_LEVEL") + " " + level + "\r\n";
                msg += "[EFEFEF]" + Localization.instance.Get("GAME_MANA_NEEDED") + " [FFD700]" + sort43_mp(level) + "\r\n";
                msg += "[EFEFEF]" + Localization.instance.Get("GAME_MIN") + " [FFD700]" + sort43_damages(level, 1) + "\r\n";
                msg += "[EFEFEF]" + Localization.instance.Get("GAME_MAXSPELL") + " [FFD700]" + sort43_damages(level, 2) + "\r\n";
                msg += "\r\n";
            }
            if (level < 20)
            {
                msg += "[4169E1]" + Localization.instance.Get("GAME_NEXT_LEVEL") + " " + (level + 1) + "\r\n";
                msg += "[EFEFEF]" + Localization.instance.Get("GAME_MANA_NEEDED") + " [FFD700]" + sort43_mp((level + 1)) + "\r\n";
                msg += "[EFEFEF]" + Localization.instance.Get("GAME_MIN") + " [FFD700]" + sort43_damages((level + 1), 1) + "\r\n";
                msg += "[EFEFEF]" + Localization.instance.Get("GAME_MAXSPELL") + " [FFD700]" + sort43_damages((level + 1), 2) + "\r\n";
            }
        }
        else if (spell == 4)
        {
            msg += Localization.instance.Get("SPELL_44") + "\r\n";
            msg += "[EFEFEF]" + Localization.instance.Get("SPELL_44_DESC") + "\r\n";
            if (level > 0)
            {
                msg += "[4169E1]" + Localization.instance.Get("GAME_ACTUAL_LEVEL") + " " + level + "\r\n";
                msg += "[EFEFEF]" + Localization.instance.Get("GAME_MANA_NEEDED") + " [FFD700]" + sort44_mp(level) + "\r\n";
                msg += "[EFEFEF]" + Localization.instance.Get("GAME_MIN") + " [FFD700]" + sort44_damages(level, 1) + "\r\n";
                msg += "[EFEFEF]" + Localization.instance.Get("GAME_MAXSPELL") + " [FFD700]" + sort44_damages(level, 2) + "\r\n";
                msg += "\r\n";
            }
            if (level < 20)
            {
                msg += "[4169E1]" + Localization.instance.Get("GAME_NEXT_LEVEL") + " " + (level + 1) + "\r\n";
                msg += "[EFEFEF]" + Localization.instance.Get("GAME_MANA_NEEDED") + " [FFD700]" + sort44_mp((level + 1)) + "\r\n";
                msg += "[EFEFEF]" + Localization.instance.Get("GAME_MIN") + " [FFD700]" + sort44_damages((level + 1), 1) + "\r\n";
                msg += "[EFEFEF]" + Localization.instance.Get("GAME_MAXSPELL") + " [FFD700]" + sort44_damages((level + 1), 2) + "\r\n";
            }
        }
        else if (spell == 5)
        {
            msg += Localization.instance.Get("SPELL_45") + "\r\n";
            msg += "[EFEFEF]" + Localization.instance.Get("SPELL_45_DESC") + "\r\n";
            if (level > 0)
            {
                msg += "[4169E1]" + Localization.instance.Get("GAME_ACTUAL_LEVEL") + " " + level + "\r\n";
                msg += "[EFEFEF]" + Localization.instance.Get("GAME_MANA_NEEDED") + " [FFD700]" + sort45_mp(level) + "\r\n";
                msg += "[EFEFEF]" + Localization.instance.Get("GAME_MIN") + " [FFD700]" + sort45_damages(level, 1) + "\r\n";
                msg += "[EFEFEF]" + Localization.instance.Get("GAME_MAXSPELL") + " [FFD700]" + sort45_damages(level, 2) + "\r\n";
                msg += "\r\n";
            }
            if (level < 20)
            {
                msg += "[4169E1]" + Localization.instance.Get("GAME_NEXT_LEVEL") + " " + (level + 1) + "\r\n";
                msg += "[EFEFEF]" + Localization.instance.Get("GAME_MANA_NEEDED") + " [FFD700]" + sort45_mp((level + 1)) + "\r\n";
                msg += "[EFEFEF]" + Localization.instance.Get("GAME_MIN") + " [FFD700]" + sort45_damages((level + 1), 1) + "\r\n";
                msg += "[EFEFEF]" + Localization.instance.Get("GAME_MAXSPELL") + " [FFD700]" + sort45_damages((level + 1), 2) + "\r\n";
            }
        }
        else if (spell == 6)
        {
            msg += Localization.instance.Get("SPELL_46") + "\r\n";
            msg += "[EFEFEF]" + Localization.instance.Get("SPELL_46_DESC") + "\r\n";
            if (level > 0)
            {
                msg += "[4169E1]" + Localization.instance.Get("GAME_ACTUAL_LEVEL") + " " + level + "\r\n";
                msg += "[EFEFEF]" + Localization.instance.Get("GAME_MANA_NEEDED") + " [FFD700]" + sort46_mp(level) + "\r\n";
                msg += "[EFEFEF]" + Localization.instance.Get("GAME_MIN") + " [FFD700]" + sort46_damages(level, 1) + "\r\n";
                msg += "[EFEFEF]" + Localization.instance.Get("GAME_MAXSPELL") + " [FFD700]" + sort46_damages(level, 2) + "\r\n";
                msg += "\r\n";
            }
            if (level < 20)
            {
                msg += "[4169E1]" + Localization.instance.Get("GAME_NEXT_LEVEL") + " " + (level + 1) + "\r\n";
                msg += "[EFEFEF]" + Localization.instance.Get("GAME_MANA_NEEDED") + " [FFD700]" + sort46_mp((level + 1)) + "\r\n";
                msg += "[EFEFEF]" + Localization.instance.Get("GAME_MIN") + " [FFD700]" + sort46_damages((level + 1), 1) + "\r\n";
                msg += "[EFEFEF]" + Localization.instance.Get("GAME_MAXSPELL") + " [FFD700]" + sort46_damages((level + 1), 2) + "\r\n";
            }
        }
        else if (spell == 7)
        {
            msg += Localization.instance.Get("SPELL_47") + "\r\n";
            msg += "[EFEFEF]" + Localization.instance.Get("SPELL_47_DESC") + "\r\n";
            if (level > 0)
            {
                msg += "[4169E1]" + Localization.instance.Get("GAME_ACTUAL_LEVEL") + " " + level + "\r\n";
                msg += "[EFEFEF]" + Localization.instance.Get("GAME_MANA_NEEDED") + " [FFD700]" + sort47_mp(level) + "\r\n";
                msg += "[EFEFEF]" + Localization.instance.Get("GAME_MIN") + " [FFD700]" + sort47_damages(level, 1) + "\r\n";
                msg += "[EFEFEF]" + Localization.instance.Get("GAME_MAXSPELL") + " [FFD700]" + sort47_damages(level, 2) + "\r\n";
                msg += "\r\n";
            }
            if (level < 20)
            {
                msg += "[4169E1]" + Localization.instance.Get("GAME_NEXT_LEVEL") + " " + (level + 1) + "\r\n";
                msg += "[EFEFEF]" + Localization.instance.Get("GAME_MANA_NEEDED") + " [FFD700]" + sort47_mp((level + 1)) + "\r\n";
                msg += "[EFEFEF]" + Localization.instance.Get("GAME_MIN") + " [FFD700]" + sort47_damages((level + 1), 1) + "\r\n";
                msg += "[EFEFEF]" + Localization.instance.Get("GAME_MAXSPELL") + " [FFD700]" + sort47_damages((level + 1), 2) + "\r\n";
            }
        }

        // Returns the whole text, including a trailing line break after the last figure when a
        // next level block was added.
        return msg;
    }

    /// <summary>
    /// The spell argument 1 to 7 maps to PlayerSpells[10 + spell] and the key SPELL_1n. The level
    /// parameter is never read, so the tooltip always reflects the stored level. The next level
    /// line shows no number, and its blank line comes before that block, so it appears even when no
    /// current block exists.
    /// </summary>
    public string getSpellsInfo_melee(int spell, int level)
    {
        string msg = "[FFD700]";
        // Holds each derived figure just long enough to append it, and is overwritten for the next
        // line.
        int amount = 0;
        if (spell == 1)
        {
            msg += Localization.instance.Get("SPELL_11") + "\r\n";
            msg += "[EFEFEF]" + Localization.instance.Get("SPELL_11_DESC") + "\r\n";
            // A stored level of zero skips the current block, as in the elemental method.
            if (PlayerSpells[11] > 0)
            {
                msg += "[4169E1]" + Localization.instance.Get("GAME_ACTUAL_LEVEL") + " " + PlayerSpells[11] + "\r\n";
                // Damage bonus is 50 + 2 × level percent, so level 3 shows 56%.
                amount = 50 + (PlayerSpells[11] * 2);
                msg += "[4169E1]" + Localization.instance.Get("GAME_DMG") + " [FFFFFF]" + amount + "%\r\n";
            }
            if (PlayerSpells[11] < 20)
            {
                // This blank line opens the next level block, so it is written whenever the level
                // is below 20, including at level 0.
                msg += "\r\n";
                msg += "[EFEFEF]" + Localization.instance.Get("GAME_NEXT_LEVEL") + "  \r\n";
                // Same formula with level + 1, so level 0 previews 52% and level 19 previews 90%.
                amount = 50 + ((PlayerSpells[11] + 1) * 2);
                msg += "[4169E1]" + Localization.instance.Get("GAME_DMG") + " [FFFFFF]" + amount + "%\r\n";
            }
        }
        else if (spell == 2)
        {
            msg += Localization.instance.Get("SPELL_12") + "\r\n";
            msg += "[EFEFEF]" + Localization.instance.Get("SPELL_12_DESC") + "\r\n";
            if (PlayerSpells[12] > 0)
            {
                msg += "[4169E1]" + Localization.instance.Get("GAME_ACTUAL_LEVEL") + " " + PlayerSpells[12] + "\r\n";
                // Mana cost is 5 + 3 × (level − 1): level 1 costs 5 and level 4 costs 14.
                amount = 5 + ((PlayerSpells[12] - 1) * 3);
                msg += "[4169E1]" + Localization.instance.Get("STATS_MP") + " [FFFFFF]" + amount + "\r\n";
                // Damage is 100 + 4 × (level − 1) percent, so level 1 is 100% and level 5 is 116%.
                amount = 100 + ((PlayerSpells[12] - 1) * 4);
                msg += "[4169E1]" + Localization.instance.Get("GAME_DMG") + " [FFFFFF]" + amount + "%\r\n";
            }
            if (PlayerSpells[12] < 20)
            {
                msg += "\r\n";
                msg += "[EFEFEF]" + Localization.instance.Get("GAME_NEXT_LEVEL") + "  \r\n";
                // The next level cost is 5 + 3 × level, which is the same formula applied to level
                // + 1. At current level 4 it shows 17.
                amount = 5 + (PlayerSpells[12] * 3);
                msg += "[4169E1]" + Localization.instance.Get("STATS_MP") + " [FFFFFF]" + amount + "\r\n";
                // 100 + 4 × level matches the current block's formula at level + 1: level 4
                // previews 116%.
                amount = 100 + (PlayerSpells[12] * 4);
                msg += "[4169E1]" + Localization.instance.Get("GAME_DMG") + " [FFFFFF]" + amount + "%\r\n";
            }
        }
        else if (spell == 3)
        {
            msg += Localization.instance.Get("SPELL_13") + "\r\n";
            msg += "[EFEFEF]" + Localization.instance.Get("SPELL_13_DESC") + "\r\n";
            if (PlayerSpells[13] > 0)
            {
                msg += "[4169E1]" + Localization.instance.Get("GAME_ACTUAL_LEVEL") + " " + PlayerSpells[13] + "\r\n";
                // Same mana cost formula as spell 2: 5 + 3 × (level − 1).
                amount = 5 + ((PlayerSpells[13] - 1) * 3);
                msg += "[4169E1]" + Localization.instance.Get("STATS_MP") + " [FFFFFF]" + amount + "\r\n";
                // Armor bonus is 9 × level percent, so level 2 gives 18% and level 20 gives 180%.
                amount = 9 * PlayerSpells[13];
                msg += "[4169E1]" + Localization.instance.Get("STATS_ARMOR") + " [FFFFFF]" + amount + "%\r\n";
                // Damage is 25 + 2 × level percent; level 2 gives 29%.
                amount = 25 + (PlayerSpells[13] * 2);
                msg += "[4169E1]" + Localization.instance.Get("GAME_DMG") + " [FFFFFF]" + amount + "%\r\n";
            }
            if (PlayerSpells[13] < 20)
            {
                msg += "\r\n";
                msg += "[EFEFEF]" + Localization.instance.Get("GAME_NEXT_LEVEL") + "  \r\n";
                amount = 5 + (PlayerSpells[13] * 3);
                msg += "[4169E1]" + Localization.instance.Get("STATS_MP") + " [FFFFFF]" + amount + "\r\n";
                amount = 9 * (PlayerSpells[13] + 1);
                msg += "[4169E1]" + Localization.instance.Get("STATS_ARMOR") + " [FFFFFF]" + amount + "%\r\n";
                amount = 25 + ((PlayerSpells[13] + 1) * 2);
                msg += "[4169E1]" + Localization.instance.Get("GAME_DMG") + " [FFFFFF]" + amount + "%\r\n";
            }
        }
        else if (spell == 4)
        {
            msg += Localization.instance.Get("SPELL_14") + "\r\n";
            msg += "[EFEFEF]" + Localization.instance.Get("SPELL_14_DESC") + "\r\n";
            if (PlayerSpells[14] > 0)
            {
                msg += "[4169E1]" + Localization.instance.Get("GAME_ACTUAL_LEVEL") + " " + PlayerSpells[14] + "\r\n";
                // 2 + 2 × (level − 1) simplifies to 2 × level, so level 3 costs 6 mana.
                amount = 2 + ((PlayerSpells[14] - 1) * 2);
                msg += "[4169E1]" + Localization.instance.Get("STATS_MP") + " [FFFFFF]" + amount + "\r\n";
                // Speed bonus is 2 × level and is printed without a percent sign, unlike the
                // damage line.
                amount = 2 * PlayerSpells[14];
                msg += "[4169E1]" + Localization.instance.Get("STATS_SPEED") + " [FFFFFF]" + amount + "\r\n";
                // Damage is 33 + 2 × level percent; level 3 gives 39%.
                amount = 33 + (PlayerSpells[14] * 2);
                msg += "[4169E1]" + Localization.instance.Get("GAME_DMG") + " [FFFFFF]" + amount + "%\r\n";
            }
            if (PlayerSpells[14] < 20)
            {
                msg += "\r\n";
                msg += "[EFEFEF]" + Localization.instance.Get("GAME_NEXT_LEVEL") + "  \r\n";
                // 2 + 2 × level is the current formula at level + 1: current level 3 previews 8.
                amount = 2 + ((PlayerSpells[14]) * 2);
                msg += "[4169E1]" + Localization.instance.Get("STATS_MP") + " [FFFFFF]" + amount + "\r\n";
                amount = 2 * (PlayerSpells[14] + 1);
                msg += "[4169E1]" + Localization.instance.Get("STATS_SPEED") + " [FFFFFF]" + amount + "\r\n";
                amount = 33 + ((PlayerSpells[14] + 1) * 2);
                msg += "[4169E1]" + Localization.instance.Get("GAME_DMG") + " [FFFFFF]" + amount + "%\r\n";
            }
        }
        else if (spell == 5)
        {
            msg += Localization.instance.Get("SPELL_15") + "\r\n";
            msg += "[EFEFEF]" + Localization.instance.Get("SPELL_15_DESC") + "\r\n";
            if (PlayerSpells[15] > 0)
            {
                msg += "[4169E1]" + Localization.instance.Get("GAME_ACTUAL_LEVEL") + " " + PlayerSpells[15] + "\r\n";
                // Mana cost grows by 4 per level from 5: level 2 costs 9.
                amount = 5 + ((PlayerSpells[15] - 1) * 4);
                msg += "[4169E1]" + Localization.instance.Get("STATS_MP") + " [FFFFFF]" + amount + "\r\n";
                // HP bonus is 4 × level percent, so level 5 shows 20%.
                amount = 4 * PlayerSpells[15];
                msg += "[4169E1]" + Localization.instance.Get("STATS_HP") + " [FFFFFF]" + amount + "%\r\n";
                // Damage is 60 + 2 × level percent; level 5 gives 70%.
                amount = 60 + (PlayerSpells[15] * 2);
                msg += "[4169E1]" + Localization.instance.Get("GAME_DMG") + " [FFFFFF]" + amount + "%\r\n";
            }
            if (PlayerSpells[15] < 20)
            {
                msg += "\r\n";
                msg += "[EFEFEF]" + Localization.instance.Get("GAME_NEXT_LEVEL") + "  \r\n";
                // 5 + 4 × level is the cost at level + 1: current level 2 previews 13.
                amount = 5 + (PlayerSpells[15] * 4);
                msg += "[4169E1]" + Localization.instance.Get("STATS_MP") + " [FFFFFF]" + amount + "\r\n";
                amount = 4 * (PlayerSpells[15] + 1);
                msg += "[4169E1]" + Localization.instance.Get("STATS_HP") + " [FFFFFF]" + amount + "%\r\n";
                amount = 60 + ((PlayerSpells[15] + 1) * 2);
                msg += "[4169E1]" + Localization.instance.Get("GAME_DMG") + " [FFFFFF]" + amount + "%\r\n";
            }

        }
        else if (spell == 6)
        {
            msg += Localization.instance.Get("SPELL_16") + "\r\n";
            msg += "[EFEFEF]" + Localization.instance.Get("SPELL_16_DESC") + "\r\n";
            if (PlayerSpells[16] > 0)
            {
                msg += "[4169E1]" + Localization.instance.Get("GAME_ACTUAL_LEVEL") + " " + PlayerSpells[16] + "\r\n";
                // This spell shows its cost under GAME_MANA_NEEDED with a percent sign, as 5 ×
                // level percent, instead of a flat STATS_MP figure. Level 3 shows 15%.
                amount = 5 * PlayerSpells[16];
                msg += "[4169E1]" + Localization.instance.Get("GAME_MANA_NEEDED") + " [FFFFFF]" + amount + "%\r\n";
                // Damage uses the same 50 + 2 × level percent formula as spell 1.
                amount = 50 + (PlayerSpells[16] * 2);
                msg += "[4169E1]" + Localization.instance.Get("GAME_DMG") + " [FFFFFF]" + amount + "%\r\n";
            }
            if (PlayerSpells[16] < 20)
            {
                msg += "\r\n";
                msg += "[EFEFEF]" + Localization.instance.Get("GAME_NEXT_LEVEL") + "  \r\n";
                amount = 5 * (PlayerSpells[16] + 1);
                msg += "[4169E1]" + Localization.instance.Get("GAME_MANA_NEEDED") + " [FFFFFF]" + amount + "%\r\n";
                amount = 50 + ((PlayerSpells[16] + 1) * 2);
                msg += "[4169E1]" + Localization.instance.Get("GAME_DMG") + " [FFFFFF]" + amount + "%\r\n";
            }

        }
        else if (spell == 7)
        {
            msg += Localization.instance.Get("SPELL_17") + "\r\n";
            msg += "[EFEFEF]" + Localization.instance.Get("SPELL_17_DESC") + "\r\n";
            if (PlayerSpells[17] > 0)
            {
                msg += "[4169E1]" + Localization.instance.Get("GAME_ACTUAL_LEVEL") + " " + PlayerSpells[17] + "\r\n";
                // Mana cost is 10 + 5 × (level − 1): level 1 costs 10 and level 3 costs 20.
                amount = 10 + ((PlayerSpells[17] - 1) * 5);
                msg += "[4169E1]" + Localization.instance.Get("STATS_MP") + " [FFFFFF]" + amount + "\r\n";
                // The GAME_TIME figure is 2 × level and is printed with no unit. Level 3 shows 6.
                amount = 2 * PlayerSpells[17];
                msg += "[4169E1]" + Localization.instance.Get("GAME_TIME") + " [FFFFFF]" + amount + "\r\n";
                // Damage is 65 + 2 × level percent; level 3 gives 71%.
                amount = 65 + (PlayerSpells[17] * 2);
                msg += "[4169E1]" + Localization.instance.Get("GAME_DMG") + " [FFFFFF]" + amount + "%\r\n";
            }
            if (PlayerSpells[17] < 20)
            {
                msg += "\r\n";
                msg += "[EFEFEF]" + Localization.instance.Get("GAME_NEXT_LEVEL") + "  \r\n";
                // 10 + 5 × level is the cost at level + 1: current level 3 previews 25.
                amount = 10 + (PlayerSpells[17] * 5);
                msg += "[4169E1]" + Localization.instance.Get("STATS_MP") + " [FFFFFF]" + amount + "\r\n";
                amount = 2 * (PlayerSpells[17] + 1);
                msg += "[4169E1]" + Localization.instance.Get("GAME_TIME") + " [FFFFFF]" + amount + "\r\n";
                amount = 65 + ((PlayerSpells[17] + 1) * 2);
                msg += "[4169E1]" + Localization.instance.Get("GAME_DMG") + " [FFFFFF]" + amount + "%\r\n";
            }

        }
        // A spell value outside 1 to 7 returns only the opening gold tag, so the tooltip shows no
        // visible text.
        return msg;
    }
}
