/*
 * Stand-in for the ADO interop namespace ADODB, which FormatEditor names in a using directive but
 * does not call; it is empty.
 */
namespace ADODB
{
}
