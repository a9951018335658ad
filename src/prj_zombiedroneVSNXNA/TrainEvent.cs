/*
 * Plain record of an event scheduled for one train wagon: the tick it triggers, how long it lasts
 * and which of three kinds it is. Only the second constructor sets turretStartRad; with the first,
 * it stays 0.
 */
namespace prj_zombiedroneVSNXNA
{
  public class TrainEvent
  {
    public enum TrainEventType
    {
      Open, ShowTarget, Flash
    }
    public BouleTrain m_wag;
    public long m_triggerTick;
    public int m_EventLength;
    public TrainEvent.TrainEventType m_eventType;
    public float turretStartRad;
    public TrainEvent(BouleTrain pWag, long pTriggerTick, int pEventLength, TrainEvent.TrainEventType pEventType)
    {
      this.m_wag = pWag;
      this.m_triggerTick = pTriggerTick;
      this.m_EventLength = pEventLength;
      this.m_eventType = pEventType;
    }
    public TrainEvent(BouleTrain pWag, long pTriggerTick, int pEventLength,
                        TrainEvent.TrainEventType pEventType, float pTurretStartRad)
    {
      this.m_wag = pWag;
      this.m_triggerTick = pTriggerTick;
      this.m_EventLength = pEventLength;
      this.m_eventType = pEventType;
      this.turretStartRad = pTurretStartRad;
    }
  }
}
