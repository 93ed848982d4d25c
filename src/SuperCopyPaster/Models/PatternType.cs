/*
 * Lists the pattern types, which get the implicit values zero to three in the order declared.
 */
namespace SuperCopyPaster.Models
{
    public enum PatternType 
    {
        OneToOne, OneToAll, None, AllToOne
    }
}
