Level.Load(3, false).play();
