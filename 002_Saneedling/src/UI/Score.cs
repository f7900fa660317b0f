/*
 * Draws the global score as a row of fifteen digit entities, one per decimal place from units up
 * to hundreds of trillions. Added creates the fifteen Numbers objects in the game's scene, each
 * starting as "0". Each Update compares Global.Score with the last value it drew. Only when the
 * score has changed does it count the characters in the score's string and call the one layout
 * method for that count. The layout method sets which places are in use and which string index
 * each reads. Update then copies one character into every place in use and an empty string into
 * the rest.
 */
using Otter;
using Saneedling.scenes;

namespace Saneedling.UI
{
    /// <summary>
    /// An entity whose only job is to keep the fifteen place entities in step with Global.Score; it
    /// sets no graphic of its own.
    /// </summary>
    internal class Score : Entity
    {
        /// <summary>
        /// One digit entity per decimal place, units first. They stay null until Added creates
        /// them, so Update relies on the entity having been added first.
        /// </summary>
        public Numbers place_units;
        public Numbers place_tens;
        public Numbers place_hundreds;
        public Numbers place_thousands;
        public Numbers place_tenThousands;
        public Numbers place_hunThousands;
        public Numbers place_millions;
        public Numbers place_tenMillions;
        public Numbers place_hunMillions;
        public Numbers place_billions;
        public Numbers place_tenBillions;
        public Numbers place_hunBillions;
        public Numbers place_trillions;
        public Numbers place_tenTrillions;
        public Numbers place_hunTrillions;

        /// <summary>
        /// The value of Global.Score at the last redraw. It starts at 0, so while the score is
        /// still 0 nothing is redrawn and every place keeps the "0" it was created with, showing
        /// fifteen zeros.
        /// </summary>
        public int holdingNumber;
        /// <summary>
        /// The character count of the score's string, which picks the layout method; for example,
        /// 1234 gives 4.
        /// </summary>
        public int size;
        /// <summary>
        /// Whether each place is in use for the current length. Every layout method sets all
        /// fifteen flags: places up to the highest place that length reaches are true, and the rest
        /// are false.
        /// </summary>
        public bool isUnit;
        public bool isTens;
        public bool isHundreds;
        public bool isThousands;
        public bool isTenThousands;
        public bool isHunThousands;
        public bool isMillions;
        public bool isTenMillions;
        public bool isHunMillions;
        public bool isBillions;
        public bool isTenBillions;
        public bool isHunBillions;
        public bool isTrillions;
        public bool isTenTrillions;
        public bool isHunTrillions;

        /// <summary>
        /// The index into the score string that each place reads, equal to the length minus one
        /// minus the place's power of ten. For example, with length 4, units reads index 3 and
        /// thousands reads index 0. Indices of places not in use keep old values but are not read,
        /// because their flags are false.
        /// </summary>
        private int unitsStart;
        private int tensStart;
        private int hunStart;
        private int thouStart;
        private int tenThouStart;
        private int hunThouStart;
        private int millStart;
        private int tenMillStart;
        private int hunMillStart;
        private int billStart;
        private int tenBillStart;
        private int hunBillStart;
        private int trillStart;
        private int tenTrillStart;
        private int hunTrillStart;
        public Score() : base()
        {

        }
        /// <summary>
        /// Creates the fifteen digit entities and registers them through Global.GAME.Scene, not
        /// through this entity's Scene field.
        /// </summary>
        public override void Added()
        {
            base.Added();
            // The first argument drops by 10 for each higher place, from 465 for units to 325 for
            // hundreds of trillions, in the same order the digits are read in Update. Every place
            // starts as "0" in white.
            Global.GAME.Scene.Add<Numbers>(place_units = new Numbers(465, 16, "0", Color.White));
            Global.GAME.Scene.Add<Numbers>(place_tens = new Numbers(455, 16, "0", Color.White));
            Global.GAME.Scene.Add<Numbers>(place_hundreds = new Numbers(445, 16, "0", Color.White));
            Global.GAME.Scene.Add<Numbers>(place_thousands = new Numbers(435, 16, "0", Color.White));
            Global.GAME.Scene.Add<Numbers>(place_tenThousands = new Numbers(425, 16, "0", Color.White));
            Global.GAME.Scene.Add<Numbers>(place_hunThousands = new Numbers(415, 16, "0", Color.White));
            Global.GAME.Scene.Add<Numbers>(place_millions = new Numbers(405, 16, "0", Color.White));
            Global.GAME.Scene.Add<Numbers>(place_tenMillions = new Numbers(395, 16, "0", Color.White));
            Global.GAME.Scene.Add<Numbers>(place_hunMillions = new Numbers(385, 16, "0", Color.White));
            Global.GAME.Scene.Add<Numbers>(place_billions = new Numbers(375, 16, "0", Color.White));
            Global.GAME.Scene.Add<Numbers>(place_tenBillions = new Numbers(365, 16, "0", Color.White));
            Global.GAME.Scene.Add<Numbers>(place_hunBillions = new Numbers(355, 16, "0", Color.White));
            Global.GAME.Scene.Add<Numbers>(place_trillions = new Numbers(345, 16, "0", Color.White));
            Global.GAME.Scene.Add<Numbers>(place_tenTrillions = new Numbers(335, 16, "0", Color.White));
            Global.GAME.Scene.Add<Numbers>(place_hunTrillions = new Numbers(325, 16, "0", Color.White));
        }

        public override void Update()
        {
            base.Update();
            // Redraws only when the score differs from the value last drawn, so the string work
            // and digit writes happen once per change instead of every update.
            if (holdingNumber != Global.Score)
            {
                // The count comes from the decimal string, so a minus sign counts too: -5 gives 2,
                // and Tens then puts "5" in units and "-" in tens.
                size = Global.Score.ToString().Length;
                // For lengths 1 to 15 exactly one branch matches. Each call overwrites all fifteen
                // flags, so a shorter score that follows a longer one turns off the places it no
                // longer needs.
                if (size == 1)
                {
                    Units();
                }
                if (size == 2)
                {
                    Tens();
                }
                if (size == 3)
                {
                    Hundreds();
                }
                if (size == 4)
                {
                    Thousands();
                }
                if(size == 5)
                {
                    TenThousands();
                }
                if(size == 6)
                {
                    HunThousands();
                }
                if(size == 7)
                {
                    Millions();
                }
                if(size == 8)
                {
                    TenMillions();
                }
                if(size == 9)
                {
                    HunMillions();
                }
                if(size == 10)
                {
                    Billions();
                }
                if(size == 11)
                {
                    TenBillions();
                }
                if(size == 12)
                {
                    HunBillions();
                }
                if(size == 13)
                {
                    Trillions();
                }
                if(size == 14)
                {
                    TenTrillions();
                }
                if(size == 15)
                {
                    HunTrillions();
                }

                // Write phase: each place takes the single character at its start index, or an
                // empty string when not in use. Example: 1234 gives units "4", tens "3", hundreds
                // "2", thousands "1", and blanks for the eleven higher places.
                if (isUnit)
                {
                    place_units.c = Global.Score.ToString().Substring(unitsStart,1);
                }
                else
                {
                    // Blanking is what hides unused places; without it a place would keep the
                    // digit left from a longer earlier score.
                    place_units.c = "";
                }
                if (isTens)
                {
                    place_tens.c = Global.Score.ToString().Substring(tensStart,1);
                }
                else
                {
                    place_tens.c = "";
                }
                if (isHundreds)
                {
                    place_hundreds.c = Global.Score.ToString().Substring(hunStart,1);
                }
                else
                {
                    place_hundreds.c = "";
                }
                if (isThousands)
                {
                    place_thousands.c = Global.Score.ToString().Substring(thouStart,1);
                }
                else
                {
                    place_thousands.c = "";
                }
                if(isTenThousands)
                {
                    place_tenThousands.c = Global.Score.ToString().Substring(tenThouStart,1);
                }
                else
                {
                    place_tenThousands.c = "";
                }
                if(isHunThousands)
                {
                    place_hunThousands.c = Global.Score.ToString().Substring(hunThouStart,1);
                }
                else
                {
                    place_hunThousands.c = "";
                }
                if(isMillions)
                {
                    place_millions.c = Global.Score.ToString().Substring(millStart,1);
                }
                else
                {
                    place_millions.c = "";
                }
                if(isTenMillions)
                {
                    place_tenMillions.c = Global.Score.ToString().Substring(tenMillStart,1);
                }
                else
                {
                    place_tenMillions.c = "";
                }
                if(isHunMillions)
                {
                    place_hunMillions.c = Global.Score.ToString().Substring(hunMillStart,1);
                }
                else
                {
                    place_hunMillions.c = "";
                }
                if(isBillions)
                {
                    place_billions.c = Global.Score.ToString().Substring(billStart,1);
                }
                else
                {
                    place_billions.c = "";
                }
                if(isTenBillions)
                {
                    place_tenBillions.c = Global.Score.ToString().Substring(tenBillStart,1);
                }
                else
                {
                    place_tenBillions.c = "";
                }
                if(isHunBillions)
                {
                    place_hunBillions.c = Global.Score.ToString().Substring(hunBillStart,1);
                }
                else
                {
                    place_hunBillions.c = "";
                }
                if(isTrillions)
                {
                    place_trillions.c = Global.Score.ToString().Substring(trillStart,1);
                }
                else
                {
                    place_trillions.c = "";
                }
                if(isTenTrillions)
                {
                    place_tenTrillions.c = Global.Score.ToString().Substring(tenTrillStart,1);
                }
                else
                {
                    place_tenTrillions.c = "";
                }
                if(isHunTrillions)
                {
                    place_hunTrillions.c = Global.Score.ToString().Substring(hunTrillStart,1);
                }
                else
                {
                    place_hunTrillions.c = "";
                }



                // Records the value only after every place has been written, so the following
                // updates do nothing until the score changes again.
                holdingNumber = Global.Score;
            }
        }
        /// <summary>
        /// Layout for a one-character score: only units is in use, reading index 0. A score that
        /// drops back to 0 lands here and shows a single "0" with blanks elsewhere.
        /// </summary>
        public void Units()
        {
            isUnit = true;
            unitsStart = 0;
            isTens = false;
            isHundreds = false;
            isThousands = false;
            isTenThousands = false;
            isHunThousands = false;
            isMillions = false;
            isTenMillions = false;
            isHunMillions = false;
            isBillions = false;
            isTenBillions = false;
            isHunBillions = false;
            isTrillions = false;
            isTenTrillions = false;
            isHunTrillions = false;
        }
        /// <summary>
        /// Layout for two characters: units reads index 1 and tens reads index 0, the leading
        /// character.
        /// </summary>
        public void Tens()
        {
            isUnit = true;
            unitsStart = 1;
            isTens = true;
            tensStart = 0;
            isHundreds = false;
            isThousands = false;
            isTenThousands = false;
            isHunThousands = false;
            isMillions = false;
            isTenMillions = false;
            isHunMillions = false;
            isBillions = false;
            isTenBillions = false;
            isHunBillions = false;
            isTrillions = false;
            isTenTrillions = false;
            isHunTrillions = false;
        }
        /// <summary>
        /// Each later layout follows the same rule. For length n it turns on the lowest n places
        /// and sets each start to n minus one minus that place's power, so the highest place in use
        /// always reads index 0. Length 3, for example 500: hundreds reads "5", and tens and units
        /// read "0".
        /// </summary>
        public void Hundreds()
        {
            isUnit = true;
            unitsStart = 2;
            isTens = true;
            tensStart = 1;
            isHundreds = true;
            hunStart = 0;
            isThousands = false;
            isTenThousands = false;
            isHunThousands = false;
            isMillions = false;
            isTenMillions = false;
            isHunMillions = false;
            isBillions = false;
            isTenBillions = false;
            isHunBillions = false;
            isTrillions = false;
            isTenTrillions = false;
            isHunTrillions = false;
        }
        /// <summary>
        /// Length 4, for example 1234: units reads index 3, tens 2, hundreds 1 and thousands 0.
        /// </summary>
        public void Thousands()
        {
            isUnit = true;
            unitsStart = 3;
            isTens = true;
            tensStart = 2;
            isHundreds = true;
            hunStart = 1;
            isThousands = true;
            thouStart = 0;
            isTenThousands = false;
            isHunThousands = false;
            isMillions = false;
            isTenMillions = false;
            isHunMillions = false;
            isBillions = false;
            isTenBillions = false;
            isHunBillions = false;
            isTrillions = false;
            isTenTrillions = false;
            isHunTrillions = false;
        }
        /// <summary>
        /// Length 5, for example 10000: ten-thousands reads "1" at index 0, and units reads "0" at
        /// index 4.
        /// </summary>
        public void TenThousands()
        {
            isUnit = true;
            unitsStart = 4;
            isTens = true;
            tensStart = 3;
            isHundreds = true;
            hunStart = 2;
            isThousands = true;
            thouStart = 1;
            isTenThousands = true;
            tenThouStart = 0;
            isHunThousands = false;
            isMillions = false;
            isTenMillions = false;
            isHunMillions = false;
            isBillions = false;
            isTenBillions = false;
            isHunBillions = false;
            isTrillions = false;
            isTenTrillions = false;
            isHunTrillions = false;
        }
        /// <summary>
        /// Length 6: hundred-thousands is the leading character at index 0, and units is the last
        /// at index 5.
        /// </summary>
        public void HunThousands()
        {
            isUnit = true;
            unitsStart = 5;
            isTens = true;
            tensStart = 4;
            isHundreds = true;
            hunStart = 3;
            isThousands = true;
            thouStart = 2;
            isTenThousands = true;
            tenThouStart = 1;
            isHunThousands = true;
            hunThouStart = 0;
            isMillions = false;
            isTenMillions = false;
            isHunMillions = false;
            isBillions = false;
            isTenBillions = false;
            isHunBillions = false;
            isTrillions = false;
            isTenTrillions = false;
            isHunTrillions = false;
        }
        /// <summary>
        /// Length 7, for example 1234567: millions reads "1" at index 0, and units reads "7" at
        /// index 6.
        /// </summary>
        public void Millions()
        {
            isUnit = true;
            unitsStart = 6;
            isTens = true;
            tensStart = 5;
            isHundreds = true;
            hunStart = 4;
            isThousands = true;
            thouStart = 3;
            isTenThousands = true;
            tenThouStart = 2;
            isHunThousands = true;
            hunThouStart = 1;
            isMillions = true;
            millStart = 0;
            isTenMillions = false;
            isHunMillions = false;
            isBillions = false;
            isTenBillions = false;
            isHunBillions = false;
            isTrillions = false;
            isTenTrillions = false;
            isHunTrillions = false;
        }
        /// <summary>
        /// Length 8: ten-millions reads index 0, millions index 1 and units index 7.
        /// </summary>
        public void TenMillions()
        {
            isUnit = true;
            unitsStart = 7;
            isTens = true;
            tensStart = 6;
            isHundreds = true;
            hunStart = 5;
            isThousands = true;
            thouStart = 4;
            isTenThousands = true;
            tenThouStart = 3;
            isHunThousands = true;
            hunThouStart = 2;
            isMillions = true;
            millStart = 1;
            isTenMillions = true;
            tenMillStart = 0;
            isHunMillions = false;
            isBillions = false;
            isTenBillions = false;
            isHunBillions = false;
            isTrillions = false;
            isTenTrillions = false;
            isHunTrillions = false;
        }
        /// <summary>
        /// Length 9, for example 123456789: hundred-millions reads "1" at index 0, and tens reads
        /// "8" at index 7.
        /// </summary>
        public void HunMillions()
        {
            isUnit = true;
            unitsStart = 8;
            isTens = true;
            tensStart = 7;
            isHundreds = true;
            hunStart = 6;
            isThousands = true;
            thouStart = 5;
            isTenThousands = true;
            tenThouStart = 4;
            isHunThousands = true;
            hunThouStart = 3;
            isMillions = true;
            millStart = 2;
            isTenMillions = true;
            tenMillStart = 1;
            isHunMillions = true;
            hunMillStart = 0;
            isBillions = false;
            isTenBillions = false;
            isHunBillions = false;
            isTrillions = false;
            isTenTrillions = false;
            isHunTrillions = false;
        }
        /// <summary>
        /// Length 10: billions reads index 0 and units index 9; the five places above billions stay
        /// blank.
        /// </summary>
        public void Billions()
        {
            isUnit = true;
            unitsStart = 9;
            isTens = true;
            tensStart = 8;
            isHundreds = true;
            hunStart = 7;
            isThousands = true;
            thouStart = 6;
            isTenThousands = true;
            tenThouStart = 5;
            isHunThousands = true;
            hunThouStart = 4;
            isMillions = true;
            millStart = 3;
            isTenMillions = true;
            tenMillStart = 2;
            isHunMillions = true;
            hunMillStart = 1;
            isBillions = true;
            billStart = 0;
            isTenBillions = false;
            isHunBillions = false;
            isTrillions = false;
            isTenTrillions = false;
            isHunTrillions = false;
        }
        /// <summary>
        /// Length 11: ten-billions reads index 0 and units index 10; hundreds of billions and the
        /// three trillion places stay blank.
        /// </summary>
        public void TenBillions()
        {
            isUnit = true;
            unitsStart = 10;
            isTens = true;
            tensStart = 9;
            isHundreds = true;
            hunStart = 8;
            isThousands = true;
            thouStart = 7;
            isTenThousands = true;
            tenThouStart = 6;
            isHunThousands = true;
            hunThouStart = 5;
            isMillions = true;
            millStart = 4;
            isTenMillions = true;
            tenMillStart = 3;
            isHunMillions = true;
            hunMillStart = 2;
            isBillions = true;
            billStart = 1;
            isTenBillions = true;
            tenBillStart = 0;
            isHunBillions = false;
            isTrillions = false;
            isTenTrillions = false;
            isHunTrillions = false;
        }
        /// <summary>
        /// Length 12: every place through hundreds of billions is in use; only the three trillion
        /// places stay blank.
        /// </summary>
        public void HunBillions()
        {
            isUnit = true;
            unitsStart = 11;
            isTens = true;
            tensStart = 10;
            isHundreds = true;
            hunStart = 9;
            isThousands = true;
            thouStart = 8;
            isTenThousands = true;
            tenThouStart = 7;
            isHunThousands = true;
            hunThouStart = 6;
            isMillions = true;
            millStart = 5;
            isTenMillions = true;
            tenMillStart = 4;
            isHunMillions = true;
            hunMillStart = 3;
            isBillions = true;
            billStart = 2;
            isTenBillions = true;
            tenBillStart = 1;
            isHunBillions = true;
            hunBillStart = 0;
            isTrillions = false;
            isTenTrillions = false;
            isHunTrillions = false;
        }
        /// <summary>
        /// Length 13: trillions reads index 0, and only ten- and hundred-trillions stay blank.
        /// </summary>
        public void Trillions()
        {
            isUnit = true;
            unitsStart = 12;
            isTens = true;
            tensStart = 11;
            isHundreds = true;
            hunStart = 10;
            isThousands = true;
            thouStart = 9;
            isTenThousands = true;
            tenThouStart = 8;
            isHunThousands = true;
            hunThouStart = 7;
            isMillions = true;
            millStart = 6;
            isTenMillions = true;
            tenMillStart = 5;
            isHunMillions = true;
            hunMillStart = 4;
            isBillions = true;
            billStart = 3;
            isTenBillions = true;
            tenBillStart = 2;
            isHunBillions = true;
            hunBillStart = 1;
            isTrillions = true;
            trillStart = 0;
            isTenTrillions = false;
            isHunTrillions = false;
        }
        /// <summary>
        /// Length 14: ten-trillions reads index 0 and units index 13; only hundreds of trillions
        /// stays blank.
        /// </summary>
        public void TenTrillions()
        {
            isUnit = true;
            unitsStart = 13;
            isTens = true;
            tensStart = 12;
            isHundreds = true;
            hunStart = 11;
            isThousands = true;
            thouStart = 10;
            isTenThousands = true;
            tenThouStart = 9;
            isHunThousands = true;
            hunThouStart = 8;
            isMillions = true;
            millStart = 7;
            isTenMillions = true;
            tenMillStart = 6;
            isHunMillions = true;
            hunMillStart = 5;
            isBillions = true;
            billStart = 4;
            isTenBillions = true;
            tenBillStart = 3;
            isHunBillions = true;
            hunBillStart = 2;
            isTrillions = true;
            trillStart = 1;
            isTenTrillions = true;
            tenTrillStart = 0;
            isHunTrillions = false;
        }
        /// <summary>
        /// Length 15 is the longest layout: every flag is true and no place is blanked. Hundreds of
        /// trillions reads index 0 and units reads index 14.
        /// </summary>
        public void HunTrillions()
        {
            isUnit = true;
            unitsStart = 14;
            isTens = true;
            tensStart = 13;
            isHundreds = true;
            hunStart = 12;
            isThousands = true;
            thouStart = 11;
            isTenThousands = true;
            tenThouStart = 10;
            isHunThousands = true;
            hunThouStart = 9;
            isMillions = true;
            millStart = 8;
            isTenMillions = true;
            tenMillStart = 7;
            isHunMillions = true;
            hunMillStart = 6;
            isBillions = true;
            billStart = 5;
            isTenBillions = true;
            tenBillStart = 4;
            isHunBillions = true;
            hunBillStart = 3;
            isTrillions = true;
            trillStart = 2;
            isTenTrillions = true;
            tenTrillStart = 1;
            isHunTrillions = true;
            hunTrillStart = 0;
        }
    }
}
