-- Entry of the hall scripts: LuaManager loads this file and calls Main().
function Main()
    print("hall: Main")
end
