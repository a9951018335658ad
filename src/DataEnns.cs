/*
 * Builds, once and at construction, one EnnemyDescription per enemy type and difficulty variant
 * through EnnemiDescriptionFactory, then hands them out through read-only getters. All 35 fields
 * are filled by exactly one factory call each, all with the same GameData, and each getter returns
 * its stored instance, so every caller asking for a type gets that one object and a change made to
 * it is seen by every user. Families differ in how many levels exist: Triceratops has Easy and
 * Hard, Libelule Easy to Hard, and the big spider, train turret, train mortar and big snake
 * families Easy to Extreme.
 */
using System.Xml.Serialization;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Audio;

public class DataEnns
{
    /// <summary>
    /// Null until the constructor assigns it, like every field below; no other code in this class
    /// writes them.
    /// </summary>
    EnnemyDescription m_ennDescAbeille;

    /// <summary>
    /// Three levels only: this family has no Extreme variant, so a four-level difficulty choice
    /// needs a fallback for it.
    /// </summary>
    EnnemyDescription m_EnnDescLibelule_Easy;
    EnnemyDescription m_EnnDescLibelule_Medium;
    EnnemyDescription m_EnnDescLibelule_Hard;

    /// <summary>
    /// Numbered variants rather than difficulty levels; each has its own factory method and its own
    /// getter.
    /// </summary>
    EnnemyDescription m_ennDescNinja1;
    EnnemyDescription m_ennDescNinja2;
    EnnemyDescription m_ennDescNinja3;
    EnnemyDescription m_ennDescNinja4;

    /// <summary>
    /// Single-variant types with no difficulty suffix, each built by one factory call.
    /// </summary>
    EnnemyDescription m_EnnDescOeil;
    EnnemyDescription m_EnnDescTourelle;

    /// <summary>
    /// Only Easy and Hard exist here; a lookup for Medium or Extreme has no matching field.
    /// </summary>
    EnnemyDescription m_EnnDescTriceratops_Easy;
    EnnemyDescription m_EnnDescTriceratops_Hard;

    /// <summary>
    /// Single descriptions; the train-related one has no difficulty levels, unlike the train turret
    /// and mortar families below.
    /// </summary>
    EnnemyDescription m_EnnDescCiblePourTrain;
    EnnemyDescription m_EnnDescPoisson;
    
    /// <summary>
    /// Planteur and Plante are two separate descriptions with separate factory calls and getters.
    /// </summary>
    EnnemyDescription m_ennDescPlanteur;
    EnnemyDescription m_ennDescPlante;

    EnnemyDescription m_ennDescLittleSpider;
    /// <summary>
    /// A second LittleSpider description kept apart from the plain one, with its own factory
    /// method, so the two can hold different values.
    /// </summary>
    EnnemyDescription m_ennDescLittleSpider_PourSpiderBoss;
    EnnemyDescription m_ennDescAtomic;
    /// <summary>
    /// Four levels from Easy to Extreme, the same pattern as the train turret, train mortar and big
    /// snake families below.
    /// </summary>
    EnnemyDescription m_ennDescBigSpider_Easy;
    EnnemyDescription m_ennDescBigSpider_Medium;
    EnnemyDescription m_ennDescBigSpider_Hard;
    EnnemyDescription m_ennDescBigSpider_Extreme;

    /// <summary>
    /// Train turret variants across four levels; each level is its own object, not a scaled copy
    /// made at read time.
    /// </summary>
    EnnemyDescription m_EnnDescTourellePourTrain_Easy;
    EnnemyDescription m_EnnDescTourellePourTrain_Medium;
    EnnemyDescription m_EnnDescTourellePourTrain_Hard;
    EnnemyDescription m_EnnDescTourellePourTrain_Extreme;

    /// <summary>
    /// Train mortar variants, built by their own four factory calls in the same Easy to Extreme
    /// order as the turrets.
    /// </summary>
    EnnemyDescription m_EnnDescMortarPourTrain_Easy;
    EnnemyDescription m_EnnDescMortarPourTrain_Medium;
    EnnemyDescription m_EnnDescMortarPourTrain_Hard;
    EnnemyDescription m_EnnDescMortarPourTrain_Extreme;

    EnnemyDescription m_ennDescBigSnake_Easy;
    EnnemyDescription m_ennDescBigSnake_Medium;
    EnnemyDescription m_ennDescBigSnake_Hard;
    EnnemyDescription m_ennDescBigSnake_Extreme;

    /// <summary>
    /// Construction is eager: every factory call runs here in sequence, so pGameData must already
    /// hold whatever the factory reads, and an exception from any call leaves this object unbuilt.
    /// </summary>
    public DataEnns(GameData pGameData)
    {
        m_ennDescAbeille = EnnemiDescriptionFactory.CreerEnnDescAbeille(pGameData);

        m_EnnDescLibelule_Easy = EnnemiDescriptionFactory.CreerEnnDescLibelule_Easy(pGameData);
        m_EnnDescLibelule_Medium = EnnemiDescriptionFactory.CreerEnnDescLibelule_Medium(pGameData);
        m_EnnDescLibelule_Hard = EnnemiDescriptionFactory.CreerEnnDescLibelule_Hard(pGameData);

        m_ennDescNinja1 = EnnemiDescriptionFactory.CreerEnnDescNinja1(pGameData);
        m_ennDescNinja2 = EnnemiDescriptionFactory.CreerEnnDescNinja2(pGameData);
        m_ennDescNinja3 = EnnemiDescriptionFactory.CreerEnnDescNinja3(pGameData);
        m_ennDescNinja4 = EnnemiDescriptionFactory.CreerEnnDescNinja4(pGameData);

        m_EnnDescOeil = EnnemiDescriptionFactory.CreerEnnDescOeil(pGameData);
        m_EnnDescTourelle = EnnemiDescriptionFactory.CreerEnnDescTourelle(pGameData);

        m_EnnDescTriceratops_Easy = EnnemiDescriptionFactory.CreerEnnTriceratops_Easy(pGameData);
        m_EnnDescTriceratops_Hard = EnnemiDescriptionFactory.CreerEnnTriceratops_Hard(pGameData);

        m_EnnDescCiblePourTrain = EnnemiDescriptionFactory.CreerEnnDescCiblePourTrain(pGameData);
        m_EnnDescPoisson = EnnemiDescriptionFactory.CreerEnnDescPoisson(pGameData);
        
        m_ennDescPlanteur = EnnemiDescriptionFactory.CreerEnnDescPlanteur(pGameData);
        m_ennDescPlante = EnnemiDescriptionFactory.CreerEnnDescPlante(pGameData);

        m_ennDescLittleSpider = EnnemiDescriptionFactory.CreerEnnDescLittleSpider(pGameData);
        m_ennDescLittleSpider_PourSpiderBoss = EnnemiDescriptionFactory.CreerEnnDescLittleSpider_PourSpiderBoss(pGameData);
        m_ennDescAtomic = EnnemiDescriptionFactory.CreerEnnDescAtomic(pGameData);
        m_ennDescBigSpider_Easy = EnnemiDescriptionFactory.CreerEnnDescBigSpider_Easy(pGameData);
        m_ennDescBigSpider_Medium = EnnemiDescriptionFactory.CreerEnnDescBigSpider_Medium(pGameData);
        m_ennDescBigSpider_Hard = EnnemiDescriptionFactory.CreerEnnDescBigSpider_Hard(pGameData);
        m_ennDescBigSpider_Extreme = EnnemiDescriptionFactory.CreerEnnDescBigSpider_Extreme(pGameData);


        m_EnnDescTourellePourTrain_Easy = EnnemiDescriptionFactory.CreerEnnDescTourellePourTrain_Easy(pGameData);
        m_EnnDescTourellePourTrain_Medium = EnnemiDescriptionFactory.CreerEnnDescTourellePourTrain_Medium(pGameData);
        m_EnnDescTourellePourTrain_Hard = EnnemiDescriptionFactory.CreerEnnDescTourellePourTrain_Hard(pGameData);
        m_EnnDescTourellePourTrain_Extreme = EnnemiDescriptionFactory.CreerEnnDescTourellePourTrain_Extreme(pGameData);

        m_EnnDescMortarPourTrain_Easy = EnnemiDescriptionFactory.CreerEnnDescMortarPourTrain_Easy(pGameData);
        m_EnnDescMortarPourTrain_Medium = EnnemiDescriptionFactory.CreerEnnDescMortarPourTrain_Medium(pGameData);
        m_EnnDescMortarPourTrain_Hard = EnnemiDescriptionFactory.CreerEnnDescMortarPourTrain_Hard(pGameData);
        m_EnnDescMortarPourTrain_Extreme = EnnemiDescriptionFactory.CreerEnnDescMortarPourTrain_Extreme(pGameData);

        m_ennDescBigSnake_Easy = EnnemiDescriptionFactory.CreerEnnDescBigSnake_Easy(pGameData);
        m_ennDescBigSnake_Medium = EnnemiDescriptionFactory.CreerEnnDescBigSnake_Medium(pGameData);
        m_ennDescBigSnake_Hard = EnnemiDescriptionFactory.CreerEnnDescBigSnake_Hard(pGameData);
        m_ennDescBigSnake_Extreme = EnnemiDescriptionFactory.CreerEnnDescBigSnake_Extreme(pGameData);



    }

    /// <summary>
    /// No setter exists on any of these properties, so after construction the set of descriptions
    /// stays fixed for the life of this object.
    /// </summary>
    public EnnemyDescription getEnnDescAbeille
    {
        get { return m_ennDescAbeille; }
    }

    public EnnemyDescription getEnnDescNinja1
    {
        get { return m_ennDescNinja1; }
    }

    public EnnemyDescription getEnnDescNinja2
    {
        get { return m_ennDescNinja2; }
    }

    public EnnemyDescription getEnnDescNinja3
    {
        get { return m_ennDescNinja3; }
    }

    public EnnemyDescription getEnnDescNinja4
    {
        get { return m_ennDescNinja4; }
    }

    /// <summary>
    /// The four big snake getters mirror the four fields one to one; picking among them by
    /// difficulty is left to the caller.
    /// </summary>
    public EnnemyDescription getEnnDescBigSnake_Easy
    {
        get { return m_ennDescBigSnake_Easy; }
    }

    public EnnemyDescription getEnnDescBigSnake_Medium
    {
        get { return m_ennDescBigSnake_Medium; }
    }

    public EnnemyDescription getEnnDescBigSnake_Hard
    {
        get { return m_ennDescBigSnake_Hard; }
    }

    public EnnemyDescription getEnnDescBigSnake_Extreme
    {
        get { return m_ennDescBigSnake_Extreme; }
    }

    /// <summary>
    /// Returns the single Atomic description; there are no difficulty variants of it.
    /// </summary>
    public EnnemyDescription getEnnDescAtomic
    {
        get { return m_ennDescAtomic; }
    }

    public EnnemyDescription getEnnDescBigSpider_Easy
    {
        get { return m_ennDescBigSpider_Easy; }
    }

    public EnnemyDescription getEnnDescBigSpider_Medium
    {
        get { return m_ennDescBigSpider_Medium; }
    }

    public EnnemyDescription getEnnDescBigSpider_Hard
    {
        get { return m_ennDescBigSpider_Hard; }
    }

    public EnnemyDescription getEnnDescBigSpider_Extreme
    {
        get { return m_ennDescBigSpider_Extreme; }
    }

    public EnnemyDescription getEnnDescLittleSpider
    {
        get { return m_ennDescLittleSpider; }
    }

    /// <summary>
    /// Returns the separate boss-related LittleSpider variant, never the plain one from the getter
    /// above.
    /// </summary>
    public EnnemyDescription getEnnDescLittleSpider_PourSpiderBoss
    {
        get { return m_ennDescLittleSpider_PourSpiderBoss; }
    }

    public EnnemyDescription getEnnDescPlante
    {
        get { return m_ennDescPlante; }
    }

    public EnnemyDescription getEnnDescPlanteur
    {
        get { return m_ennDescPlanteur; }
    }

    /// <summary>
    /// Three Libelule getters, Easy to Hard, matching the three fields.
    /// </summary>
    public EnnemyDescription getEnnDescLibelule_Easy
    {
        get { return m_EnnDescLibelule_Easy; }
    }

    public EnnemyDescription getEnnDescLibelule_Medium
    {
        get { return m_EnnDescLibelule_Medium; }
    }

    public EnnemyDescription getEnnDescLibelule_Hard
    {
        get { return m_EnnDescLibelule_Hard; }
    }

    /// <summary>
    /// Only Easy and Hard getters exist for this family, matching its two fields.
    /// </summary>
    public EnnemyDescription getEnnDescTriceratops_Easy
    {
        get { return m_EnnDescTriceratops_Easy; }
    }

    public EnnemyDescription getEnnDescTriceratops_Hard
    {
        get { return m_EnnDescTriceratops_Hard; }
    }

    public EnnemyDescription getEnnDescOeil
    {
        get { return m_EnnDescOeil; }
    }

    public EnnemyDescription getEnnDescTourelle
    {
        get { return m_EnnDescTourelle; }
    }

    /// <summary>
    /// Returns the single train target description; it has no Easy to Extreme variants.
    /// </summary>
    public EnnemyDescription getEnnDescCiblePourTrain
    {
        get { return m_EnnDescCiblePourTrain; }
    }

    public EnnemyDescription getEnnDescPoisson
    {
        get { return m_EnnDescPoisson; }
    }

    /// <summary>
    /// The train turret and train mortar getters each cover all four levels, Easy through Extreme.
    /// </summary>
    public EnnemyDescription getEnnDescTourellePourTrain_Easy
    {
        get { return m_EnnDescTourellePourTrain_Easy; }
    }

    public EnnemyDescription getEnnDescTourellePourTrain_Medium
    {
        get { return m_EnnDescTourellePourTrain_Medium; }
    }

    public EnnemyDescription getEnnDescTourellePourTrain_Hard
    {
        get { return m_EnnDescTourellePourTrain_Hard; }
    }

    public EnnemyDescription getEnnDescTourellePourTrain_Extreme
    {
        get { return m_EnnDescTourellePourTrain_Extreme; }
    }

    public EnnemyDescription getEnnDescMortarPourTrain_Easy
    {
        get { return m_EnnDescMortarPourTrain_Easy; }
    }

    public EnnemyDescription getEnnDescMortarPourTrain_Medium
    {
        get { return m_EnnDescMortarPourTrain_Medium; }
    }

    public EnnemyDescription getEnnDescMortarPourTrain_Hard
    {
        get { return m_EnnDescMortarPourTrain_Hard; }
    }

    public EnnemyDescription getEnnDescMortarPourTrain_Extreme
    {
        get { return m_EnnDescMortarPourTrain_Extreme; }
    }
}
