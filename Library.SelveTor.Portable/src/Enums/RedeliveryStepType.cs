/*
 * Lists seven redelivery step markers, from Step1PageLoad at zero to RedeliveryStep4 at six.
 */
namespace Library.SelveTor.Portable.Enums
{
    public enum RedeliveryStepType
    {
        Step1PageLoad,
        Step1,
        Step1PostOffice,
        Step2,
        Step3,
        RedeliveryStep3,
        RedeliveryStep4
    }
}
