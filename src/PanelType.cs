/// <summary>
/// Panel ids; UIManager finds each panel as its child named after the value.
/// </summary>
public enum PanelType
{
    MainPanel,
    CarSelectPanel,
    SelectScenePanel,
    SignInPanel,
    ExchangeCoinPanel,
    CarUpgradePanel,
}
