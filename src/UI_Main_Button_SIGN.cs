/// <summary>
/// Signs of the main menu's buttons (UI_Main). The four main buttons take PRIZE_BUTTON + i, so
/// PRIZE_BUTTON, SHOP_BUTTON, ACHIEVEMENT_BUTTON and BATTLE_BUTTON must stay consecutive and in
/// the order of UI_Main.mainButton.
/// </summary>
public enum UI_Main_Button_SIGN
{
    PRIZE_BUTTON,
    SHOP_BUTTON,
    ACHIEVEMENT_BUTTON,
    BATTLE_BUTTON,
    TIPSNEWWARPLANE_TOCLOSE,
    AFTER,
    BEFORE,
    ROTATEPLANE,
    AWARD_DOUBLE,
    ENEMY_ADD,
}
