namespace App
{
    /// <summary>
    /// Reports whether the user agreed.
    /// </summary>
    public delegate void AgreementCallback(bool agree);
}
