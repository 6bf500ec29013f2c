/*
 * Holds a list of pets keyed by PetId, with at most one pet per id. AddPet returns the pet already
 * stored under the same id and does not store the new one. GetPetById returns the match or null.
 */
using System.Collections.Generic;

namespace GameSystem
{
    public class PetCollection
    {
        private List<Pet> _pets;
        public List<Pet> Pets
        {
            get
            {
                if (_pets == null)
                {
                    _pets = new List<Pet>();
                }
                return _pets;
            }
        }

        public Pet AddPet(Character master, int petId)
        {
            Pet pet = new Pet(master, petId);
            if (pet != null)
            {
                AddPet(pet);
            }

            return pet;
        }

        public Pet AddPet(Pet pet)
        {
            // Linear scan in which the first pet with an equal PetId wins.
            for (int i = 0; i < Pets.Count; i++)
            {
                if (Pets[i].PetId == pet.PetId)
                {
                    return Pets[i];
                }
            }

            Pets.Add(pet);

            return pet;
        }

        public Pet GetPetById(int id)
        {
            for (int i = 0; i < Pets.Count; i++)
            {
                if (Pets[i].PetId == id)
                {
                    return Pets[i];
                }
            }
            return null;
        }
    }
}
