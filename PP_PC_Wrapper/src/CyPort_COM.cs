namespace PP_PC_Wrapper
{
    /// <summary>
    /// Base of the ports that are driven through the COM object alone, with no programming
    /// library steps of their own.
    /// </summary>
    internal class CyPort_COM : CyPort
    {
    }
}
