/*
 * Wraps a pet card as an inventory item. It keeps a template Pet owned by the local player, the
 * card's star level and a star-up cost that is created on first read. Server pet_info refreshes
 * the template, and CreatePet builds a separate Pet from the template's character asset.
 */
using System;

namespace GameSystem.ItemSystem
{
    public class PetItem : Item
    {
        private Pet _petData;
        private int _starLevel;
        private CostCollection _starUpCost;

        public PetItem(int itemId)
        {
            // The template starts with pet id 0 until UpdateByPrototype receives server data.
            Type = ItemType.PetCard;
            int cardId = 0;
            InitPetData(cardId);
        }

        public Pet PetData
        {
            get { return _petData; }
            set { _petData = value; }
        }

        public int StarLevel
        {
            get { return _starLevel; }
            set { _starLevel = value; }
        }

        public CostCollection StarUpCost
        {
            get
            {
                if(_starUpCost==null)
                {
                    _starUpCost=new CostCollection();
                }
                return _starUpCost;
            }
        }

        protected void InitPetData(int petId)
        {
            PetData = new Pet(PlayerManager.Instance.player, petId);
        }

        public Pet CreatePet()
        {
            if (PetData == null)
            {
                return null;
            }
            // The returned Pet is a new object; the template itself is never handed out.
            CharacterAsset asset = CharacterDatabase.Instance.GetById(PetData.Id);
            Pet pet = new Pet(PlayerManager.Instance.player, asset);

            return pet;
        }

        /// <summary>
        /// Creates a new template when none exists or its pet id differs from the server's pet id.
        /// </summary>
        public void UpdateByPrototype(pet_info info)
        {
            if (PetData == null || PetData.Id != info.pet_id)
            {
                InitPetData(info.pet_id);
            }

            PetData.Level.ExpCurrent = info.exp;
            PetData.Level.Level = info.level;
            // The star level is kept on the item, not on PetData, so the pet's star-driven skill
            // refresh does not run here.
            StarLevel = info.star;
        }
    }
}
