/*
 * Carries a pet's client info together with its previous star and soul values.
 */
using client.protocol;

namespace Game.Logic
{
    class PetStarUpInfo
    {
        public NewClientPetInfo m_PetInfo;
        public int m_iPrevStar;
        public int m_iPrevSoul;
    }
}
