namespace Mivolin.ProductParsing.Elements.Enums;

/// <summary>
/// Type of section style
/// </summary>
public enum CalendarSettingType
{
    /// <summary>
    /// General style settings that apply to all sections
    /// </summary>
    General,
    /// <summary>
    /// Style settings for the section that contains the month header
    /// </summary>
    MonthContainer,
    /// <summary>
    /// Style settings for the section that contains the month caption
    /// </summary>
    Month,
    /// <summary>
    /// Style settings for the section that contains the weak day header
    /// </summary>
    WeekContainer,
    /// <summary>
    /// Style settings for the section that contains the weak day caption
    /// </summary>
    Week,
    /// <summary>
    /// Style settings for the section that contains days of a month
    /// </summary>
    DaysContainer,
    /// <summary>
    /// Style settings for the section that contains the caption of an individual day
    /// </summary>
    Days,
    /// <summary>
    /// Style settings for the section that contains events' date
    /// </summary>
    EventsDate,
    /// <summary>
    /// Style settings for the section that contains the caption of an individual event
    /// </summary>
    EventsTitle,
}
