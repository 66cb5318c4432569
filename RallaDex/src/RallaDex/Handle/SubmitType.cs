/*
 * Names three submit kinds with fixed integer values zero to two.
 */
namespace RallaDex.Handle {
   public enum SubmitType {
       Insert=0,
       Delete=1,
       Update=2
   }}
