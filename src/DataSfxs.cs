/*
 * Builds each sound-effect description once, in the constructor, by calling a matching
 * FactorySfxDescription method with the GameData it receives, and keeps each result in a private
 * field. Read-only properties hand out those stored descriptions. No code here reassigns a field
 * after construction, so each property returns the same stored value for the life of the object.
 * Descriptions are grouped by what they belong to: power ups, blood and metal blood, sparks,
 * explosions, the snake, triceratops, spider and train parts, the hero, and a few others.
 */
using RenderObject;

public class DataSfxs
{

    // POWER UPS
    private PowerUpSFXDescription m_heartPowerUpDescription;
    /// <summary>
    /// Both power-up fields keep the PowerUpSFXDescription type, while their properties below
    /// return them as SFXDescription.
    /// </summary>
    private PowerUpSFXDescription m_shieldPowerUpDescription;

    /// <summary>
    /// Fields typed BloodySFXDescription keep that type in their properties, unlike the plain
    /// SFXDescription fields further down.
    /// </summary>
    private BloodySFXDescription m_SangDescription;
    /// <summary>
    /// The fast variants come from their own factory calls rather than being derived here from the
    /// normal blood descriptions.
    /// </summary>
    private BloodySFXDescription m_FastSangDescription;

    private BloodySFXDescription m_SangMetalDescription;
    private BloodySFXDescription m_FastSangMetalDescription;

    private BloodySFXDescription m_sparkDescription;

    // BOUTONS SPECIAUX
    private BloodySFXDescription m_sangOeilDescription;

    //EXPLOSION
    private BloodySFXDescription m_explosionDescription;
    private BloodySFXDescription m_explosionLumiereDescription;

    //SERPENT
    private BloodySFXDescription m_teteSerpentDeathDesc;
    /// <summary>
    /// Each snake part, head, body and tail, gets its own field and its own factory call.
    /// </summary>
    private BloodySFXDescription m_corpSerpentDeathDesc;
    private BloodySFXDescription m_queueSerpentDeathDesc;

    //TRICERATOPS
    private SFXDescription m_TriceratopsCulDeathDesc;
    private SFXDescription m_TriceratopsEpauleDeathDesc;
    private SFXDescription m_TriceratopsTeteDeathDesc;


    //RAILROAD
    private SFXDescription m_RailRoadSFXDesc;

    //HERO
    private SFXDescription m_chargedSFXDesc;
    /// <summary>
    /// Short and long run trails come from two separate factory calls and are read through two
    /// separate properties.
    /// </summary>
    private SFXDescription m_heroShortRunTrailSFXDesc;
    private SFXDescription m_heroLongRunTrailSFXDesc;

    //monstereslamineux
    private SFXDescription m_chargedRedDeathSFXDesc;

    //petit poisson
    private SFXDescription m_PetPoissonSFXDesc;

    //SPIDER
    private SFXDescription m_spiderHeadDeathSFXDesc;
    /// <summary>
    /// Each spider part, including the left and right legs, is built by its own factory call.
    /// </summary>
    private SFXDescription m_spiderCouDeathSFXDesc;
    private SFXDescription m_spiderAntenneDeathSFXDesc;
    private SFXDescription m_spiderLeftLegDeathSFXDesc;
    private SFXDescription m_spiderRightLegDeathSFXDesc;

    // TRAIN
    private SFXDescription m_TrainWagonOuvertDeathSFXDesc;
    private SFXDescription m_TrainWagonFerme1DeathSFXDesc;
    private SFXDescription m_TrainWagonFerme2DeathSFXDesc;
    private SFXDescription m_TrainWagonHeadDeathSFXDesc;

    /// <summary>
    /// Every property only returns its field; nothing is built on demand, so all values are
    /// assigned once the constructor has finished.
    /// </summary>
    public SFXDescription getTrainWagonOuvertDeathSFXDesc { get { return m_TrainWagonOuvertDeathSFXDesc; } }
    public SFXDescription getTrainWagonFerme1DeathSFXDesc { get { return m_TrainWagonFerme1DeathSFXDesc; } }
    public SFXDescription getTrainWagonFerme2DeathSFXDesc { get { return m_TrainWagonFerme2DeathSFXDesc; } }
    public SFXDescription getTrainWagonHeadDeathSFXDesc { get { return m_TrainWagonHeadDeathSFXDesc; } }

    public BloodySFXDescription getTeteSerpentDeathSfxDescription { get { return m_teteSerpentDeathDesc; } }
    public BloodySFXDescription getCorpSerpentDeathSfxDescription { get { return m_corpSerpentDeathDesc; } }
    public BloodySFXDescription getQueueSerpentDeathSfxDescription { get { return m_queueSerpentDeathDesc; } }

    public BloodySFXDescription getSparkSfxDescription { get { return m_sparkDescription; } }

    /// <summary>
    /// These two return PowerUpSFXDescription fields through the SFXDescription type.
    /// </summary>
    public SFXDescription getHeartPowerUpSFXDesc { get { return m_heartPowerUpDescription; } }
    public SFXDescription getShieldPowerUpSFXDesc { get { return m_shieldPowerUpDescription; } }

    public SFXDescription getHeroShortRunTrailSFXDesc { get { return m_heroShortRunTrailSFXDesc; } }
    /// <summary>
    /// The property name uses a lowercase l in getHerolongRunTrailSFXDesc, and callers must use
    /// that exact spelling.
    /// </summary>
    public SFXDescription getHerolongRunTrailSFXDesc { get { return m_heroLongRunTrailSFXDesc; } }

    public BloodySFXDescription getExplosionSFXDesc { get { return m_explosionDescription; } }
    public BloodySFXDescription getExplosionLumiereSFXDesc { get { return m_explosionLumiereDescription; } }

    public SFXDescription getChargedSFXDesc { get { return m_chargedSFXDesc; } }


    public BloodySFXDescription getSangSFXDescription { get { return m_SangDescription; } }
    /// <summary>
    /// getSangRapideSFXDescription returns m_FastSangDescription, and
    /// getSangMetalRapideSFXDescription returns m_FastSangMetalDescription.
    /// </summary>
    public BloodySFXDescription getSangRapideSFXDescription { get { return m_FastSangDescription; } }

    public BloodySFXDescription getSangMetalSFXDescription { get { return m_SangMetalDescription; } }
    public BloodySFXDescription getSangMetalRapideSFXDescription { get { return m_FastSangMetalDescription; } }

    public BloodySFXDescription getSangOeilSFXDescription { get { return m_sangOeilDescription; } }

    public SFXDescription getTriceratopsCulDeathSFXDesc { get { return m_TriceratopsCulDeathDesc; } }
    public SFXDescription getTriceratopsEpauleDeathSFXDesc { get { return m_TriceratopsEpauleDeathDesc; } }
    public SFXDescription getTriceratopsTeteDeathSFXDesc { get { return m_TriceratopsTeteDeathDesc; } }


    public SFXDescription getRailRoadSFXDesc { get { return m_RailRoadSFXDesc; } }

    public SFXDescription getPetPoissonSFXDesc { get { return m_PetPoissonSFXDesc; } }

    public SFXDescription getChargedRedDeathSFXDesc { get { return m_chargedRedDeathSFXDesc; } }



    public SFXDescription getSpiderHeadDeathSFXDesc { get { return m_spiderHeadDeathSFXDesc; } }
    public SFXDescription getSpiderCouDeathSFXDesc { get { return m_spiderCouDeathSFXDesc; } }
    public SFXDescription getSpiderAntenneDeathSFXDesc { get { return m_spiderAntenneDeathSFXDesc; } }
    public SFXDescription getSpiderLeftLegDeathSFXDesc { get { return m_spiderLeftLegDeathSFXDesc; } }
    public SFXDescription getSpiderRightLegDeathSFXDesc { get { return m_spiderRightLegDeathSFXDesc; } }

    /// <summary>
    /// Fills each field in turn by passing the same GameData to a FactorySfxDescription method. The
    /// order differs from the field declarations, but each call receives only pGameData and none of
    /// the fields already set.
    /// </summary>
    public DataSfxs(GameData pGameData)
    {

        //POWER_UPS
        m_heartPowerUpDescription = FactorySfxDescription.creerHeartPowerUpSFXDesc(pGameData);
        m_shieldPowerUpDescription = FactorySfxDescription.creerShieldPowerUpSFXDesc(pGameData);

        //SANGS
        m_SangDescription = FactorySfxDescription.CreerSangSfxDesc(pGameData);
        m_FastSangDescription = FactorySfxDescription.CreerSangRapideSfxDesc(pGameData);

        //METAL BLOOD
        m_SangMetalDescription = FactorySfxDescription.CreerSangMetalSfxDesc(pGameData);
        m_FastSangMetalDescription = FactorySfxDescription.CreerSangMetalRapideSfxDesc(pGameData);

        // The spark description is built with CreerSSparkSfxDesc and, like the blood ones, is a
        // BloodySFXDescription.
        m_sparkDescription = FactorySfxDescription.CreerSSparkSfxDesc(pGameData);

        //BOUTONS SPECIAUX
        m_sangOeilDescription = FactorySfxDescription.CreerSangOeilSfxDesc(pGameData);

        //EXPLOSION
        m_explosionDescription = FactorySfxDescription.CreerExplosionSfxDesc(pGameData);
        m_explosionLumiereDescription = FactorySfxDescription.CreerExplosionLumiereSfxDesc(pGameData);

        //TRICERATOPS
        m_TriceratopsCulDeathDesc = FactorySfxDescription.CreerTriceratopsCulDeathSfxDesc(pGameData);
        m_TriceratopsEpauleDeathDesc = FactorySfxDescription.CreerTriceratopsEpauleDeathSfxDesc(pGameData);
        m_TriceratopsTeteDeathDesc = FactorySfxDescription.CreerTriceratopsTeteDeathSfxDesc(pGameData);

        //RAIL_ROAD
        m_RailRoadSFXDesc = FactorySfxDescription.creerRailRoadSfxDesc(pGameData);

        //PET POISSON
        m_PetPoissonSFXDesc = FactorySfxDescription.CreerPetPoissonSfxDesc(pGameData);

        //HERO
        m_chargedSFXDesc = FactorySfxDescription.CreerChargedSfxDesc(pGameData);
        m_heroShortRunTrailSFXDesc = FactorySfxDescription.CreerHeroShortRunTrailSFXDesc(pGameData);
        m_heroLongRunTrailSFXDesc = FactorySfxDescription.CreerHeroLongRunTrailSFXDesc(pGameData);

        //MONSTERE LAMINEUX
        m_chargedRedDeathSFXDesc = FactorySfxDescription.CreerChargedRedDeathSFXDesc(pGameData);

        //SERPENTDLAVE
        m_teteSerpentDeathDesc = FactorySfxDescription.CreerTeteSerpentDeathSfxDesc(pGameData);
        m_corpSerpentDeathDesc = FactorySfxDescription.CreerCorpSerpentDeathSfxDesc(pGameData);
        m_queueSerpentDeathDesc = FactorySfxDescription.CreerQueueSerpentDeathSfxDesc(pGameData);

        //SPIDER
        m_spiderHeadDeathSFXDesc = FactorySfxDescription.CreerSpiderHeadDeathSfxDesc(pGameData);
        m_spiderCouDeathSFXDesc = FactorySfxDescription.CreerSpiderCouDeathSfxDesc(pGameData);
        m_spiderAntenneDeathSFXDesc = FactorySfxDescription.CreerSpiderAntenneDeathSfxDesc(pGameData);
        m_spiderLeftLegDeathSFXDesc = FactorySfxDescription.CreerSpiderLeftLegDeathSfxDesc(pGameData);
        m_spiderRightLegDeathSFXDesc = FactorySfxDescription.CreerSpiderRightLegDeathSfxDesc(pGameData);

        // TRAIN
        m_TrainWagonOuvertDeathSFXDesc = FactorySfxDescription.CreerTrainWagonOuvertDeathSfxDesc(pGameData);
        m_TrainWagonFerme1DeathSFXDesc = FactorySfxDescription.CreerTrainWagonFerme1DeathSfxDesc(pGameData);
        m_TrainWagonFerme2DeathSFXDesc = FactorySfxDescription.CreerTrainWagonFerme2DeathSfxDesc(pGameData);
        // After this last assignment every field has been assigned from the factory, so later
        // property reads are plain field reads.
        m_TrainWagonHeadDeathSFXDesc = FactorySfxDescription.CreerTrainWagonHeadDeathSfxDesc(pGameData);
    }






}
