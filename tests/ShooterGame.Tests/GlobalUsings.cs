global using prj_zombiedroneVSNXNA;
global using Zalrovel_Age;
