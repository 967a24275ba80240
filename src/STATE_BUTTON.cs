/// <summary>
/// Signs of the end screen's buttons (UI_End). The values run from 0 and stay below 100, the
/// sign of the double-coin video button that UI_End handles as a literal.
/// </summary>
public enum STATE_BUTTON
{
    die_close,
    die_pay,
    success_next,
    success_retry,
    fail_next,
    fail_retry,
    fail_upgrade,
    piece_one,
    piece_two,
    piece_three,
    piece_four,
    success_nextLevel,
    success_getStar,
    rate_cancle,
    rate_dedermine,
}
