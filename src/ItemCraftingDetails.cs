namespace Divocina
{
    /// <summary>
    /// A plain data record for one craftable item. The constructor stores every argument as given
    /// and checks none of them.
    /// </summary>
    public class ItemCraftingDetails
    {
        public string name;
        public int food;
        public int exp;
        public string specialEffects;
        /// <summary>
        /// These hold positions in the player's inventory array and are read by the crafting code.
        /// A value outside that array's range would fail when it is used as an index.
        /// </summary>
        public int requiredItemIndex1;
        public int requiredItemIndex2;
        /// <summary>
        /// The number of furs that the crafting code asks for before it makes this item.
        /// </summary>
        public int requiredFurAmount;

        /// <summary>
        /// Trieda pre detaily o predmetoch vyrobku
        /// </summary>
        /// <param name="name">Nazov predmetu</param>
        /// <param name="food">Zbytocne</param>
        /// <param name="exp">Zbytocne</param>
        /// <param name="specialEffects">Zbytocne</param>
        /// <param name="requiredItemIndex1">Index vyzaduheho zdroja 1</param>
        /// <param name="requiredItemIndex2">Index vyzaduheho zdroja 2</param>
        /// <param name="requiredFurAmount">Pocet kozusin</param>
        public ItemCraftingDetails(string name, int food, int exp, string specialEffects, int requiredItemIndex1, int requiredItemIndex2, int requiredFurAmount)
        {
            this.name = name;
            this.food = food;
            this.exp = exp;
            this.specialEffects = specialEffects;
            this.requiredItemIndex1 = requiredItemIndex1;
            this.requiredItemIndex2 = requiredItemIndex2;
            this.requiredFurAmount = requiredFurAmount;
        }
    }
}
