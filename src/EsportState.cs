/*
 * The steps of an e-sports tournament slot: not loaded yet, squad setup, running, and finished
 * with its rewards waiting to be collected.
 */
public enum EsportState
{
    NotInited,
    SetupEsport,
    InProcess,
    ReadyToComplite
}
