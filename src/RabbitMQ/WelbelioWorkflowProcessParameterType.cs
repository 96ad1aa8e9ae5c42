/*
 * Parameter kinds coded 1 to 9; zero matches no member, so an enum left at its default value is
 * none of these kinds.
 */
namespace ZenneRel.RabbitMQ
{
    public enum WelbelioWorkflowProcessParameterType
    {
        String = 1,
        Integer = 2,
        Numeric = 3,
        DateTime = 4,
        Combobox = 5,
        RadioButton = 6,
        CheckBox = 7,
        TextArea = 8,
        Date = 9
    }
}
