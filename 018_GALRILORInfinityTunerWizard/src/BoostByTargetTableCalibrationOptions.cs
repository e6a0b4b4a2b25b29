namespace GALRILOR.InfinityTuner.Wizard {
}
