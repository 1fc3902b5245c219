// Five files of PrinoRix still say `using EldeTro;`, a namespace that held a protobuf message now moved to the
// global namespace its reflection table expects. An empty namespace is seen only inside its own assembly, so it is
// declared here, in the sources PrinoRix compiles.
namespace EldeTro { }
